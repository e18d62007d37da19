using System;

namespace ThetaPrime
{
    // シェーダーに渡すレンダリングパラメーター。角度はラジアン。
    public struct RendParam
    {
        /// <summary>
        /// The tilt of the view axis, 0..pi: 0 looks at the zenith, pi/2 at the horizon, pi at the
        /// nadir.
        /// </summary>
        public float XRotation;

        /// <summary>
        /// The turn about the vertical axis, counter-clockwise seen from above, unbounded.
        /// </summary>
        public float ZRotation;

        /// <summary>
        /// The angle from the panel's top edge to its bottom edge at Magnify 1, 30..180 degrees.
        /// </summary>
        public float Aperture;

        /// <summary>
        /// How far the eye sits behind the sphere's centre, 0.3..1: 1 is stereographic.
        /// </summary>
        public float Warp;

        /// <summary>
        /// The picture's scale on the screen, 0.5..2.
        /// </summary>
        public float Magnify;

        // 水平方向を向き、視野角 90°。
        public static readonly RendParam Default = new RendParam
        {
            XRotation = (float)(Math.PI / 2),
            ZRotation = 0,
            Aperture = (float)(Math.PI / 2),
            Warp = 0.5f,
            Magnify = 1,
        };
    }
}
