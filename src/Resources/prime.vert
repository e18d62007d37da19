#version 120
// 画面全体を覆う四角形。position は -1..1 で、y は上向き。
varying vec2 position;

void main()
{
    position = gl_Vertex.xy;
    gl_Position = gl_Vertex;
}
