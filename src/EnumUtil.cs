/*
 * Extension flag checks that box each value and cast it to int, so they only work for enums whose
 * underlying type is int.
 */
using System;

namespace ThetaPrime
{
    // 列挙型を操作するユーティリティー。
    static class EnumUtil
    {
        public static bool HasAllFlags(this Enum value, Enum flags)
        {
            var a = (int)(object)value;
            var b = (int)(object)flags;
            // True only when every bit of flags is set in value, so a flags value of 0 always
            // passes.
            return (a & b) == b;
        }

        public static bool HasAnyFlags(this Enum value, Enum flags)
        {
            var a = (int)(object)value;
            var b = (int)(object)flags;
            return (a & b) != 0;
        }
    }
}
