/*
 * Wraps one GL shader program and one texture: BuildProgram compiles and links the two shader
 * sources from resources, LoadTexture uploads the stacked film bitmap and remembers how many films
 * it holds, and Render binds both, sets the view uniforms and draws a quad over the viewport.
 * BuildProgram must run before Render, and every call needs the GL context current; Dispose
 * deletes the texture and the program.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using OpenTK.Graphics.OpenGL;

namespace ThetaPrime
{
    // 全天球フィルムを球の内側に映すシェーダー。
    class PrimeShader : IDisposable
    {
        private int program;
        private int texture;
        /// <summary>
        /// Number of films in the current texture, sent by Render as the float uniform count.
        /// </summary>
        private int count;

        /// <summary>
        /// Compiles and links prime_vert and prime_frag. The GL context must be current.
        /// </summary>
        public void BuildProgram()
        {
            int vert = Compile(ShaderType.VertexShader, Properties.Resources.prime_vert);
            int frag = Compile(ShaderType.FragmentShader, Properties.Resources.prime_frag);
            program = GL.CreateProgram();
            GL.AttachShader(program, vert);
            GL.AttachShader(program, frag);
            GL.LinkProgram(program);
            // The shaders are freed with the program.
            GL.DeleteShader(vert);
            GL.DeleteShader(frag);

            int status;
            GL.GetProgram(program, GetProgramParameterName.LinkStatus, out status);
            // A failed link throws with the driver's log.
            if (status == 0) throw new InvalidOperationException(GL.GetProgramInfoLog(program));
        }

        private static int Compile(ShaderType type, byte[] source)
        {
            int shader = GL.CreateShader(type);
            GL.ShaderSource(shader, Encoding.UTF8.GetString(source));
            GL.CompileShader(shader);

            int status;
            GL.GetShader(shader, ShaderParameter.CompileStatus, out status);
            // A compile error throws the shader's info log before the shader is attached to any
            // program.
            if (status == 0) throw new InvalidOperationException(GL.GetShaderInfoLog(shader));
            return shader;
        }

        /// <summary>
        /// Uploads count films stacked top to bottom as one texture, replacing the one before.
        /// </summary>
        public void LoadTexture(Bitmap film, int count)
        {
            this.count = count;
            // On the first call texture is still 0, which glDeleteTextures ignores.
            GL.DeleteTexture(texture);
            texture = GL.GenTexture();
            GL.BindTexture(TextureTarget.Texture2D, texture);

            // Format32bppArgb lays each pixel out as B, G, R, A bytes in memory on little-endian
            // machines, which is why the upload reads Bgra.
            var data = film.LockBits(new Rectangle(Point.Empty, film.Size), ImageLockMode.ReadOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Only mip level 0 is uploaded, so the min filter below must stay a non-mipmap one
            // such as Linear or GL treats the texture as incomplete.
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, data.Width, data.Height, 0,
                OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
            // TexImage2D has copied the pixels by now, so the bitmap can be unlocked.
            film.UnlockBits(data);

            // 経度は一周して繋がり、緯度は端で止まる。
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int)TextureWrapMode.Repeat);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int)TextureWrapMode.ClampToEdge);
        }

        /// <summary>
        /// Draws one quad over the whole view, wound clockwise to face the viewer.
        /// </summary>
        public void Render(Size size, RendParam param)
        {
            GL.Viewport(size);
            GL.UseProgram(program);
            GL.BindTexture(TextureTarget.Texture2D, texture);
            // Locations are looked up by name on every frame; a name the linked program lacks
            // gives -1, and GL ignores uniform calls to -1.
            GL.Uniform2(GL.GetUniformLocation(program, "size"), (float)size.Width, (float)size.Height);
            GL.Uniform1(GL.GetUniformLocation(program, "count"), (float)count);
            GL.Uniform1(GL.GetUniformLocation(program, "x_rotation"), param.XRotation);
            GL.Uniform1(GL.GetUniformLocation(program, "z_rotation"), param.ZRotation);
            GL.Uniform1(GL.GetUniformLocation(program, "aperture"), param.Aperture);
            GL.Uniform1(GL.GetUniformLocation(program, "warp"), param.Warp);
            GL.Uniform1(GL.GetUniformLocation(program, "magnify"), param.Magnify);

            // The corners (-1,-1), (-1,1), (1,1), (1,-1) span all of clip space, so the quad
            // covers every pixel of the viewport; immediate mode needs a compatibility context.
            GL.Begin(PrimitiveType.Quads);
            GL.Vertex2(-1, -1);
            GL.Vertex2(-1, 1);
            GL.Vertex2(1, 1);
            GL.Vertex2(1, -1);
            GL.End();
        }

        public void Dispose()
        {
            GL.DeleteTexture(texture);
            GL.DeleteProgram(program);
        }
    }
}
