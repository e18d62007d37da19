#version 120
// 画面を count 枚のパネルに分け、パネル k に球の内側から見たフィルム k を映す。
uniform sampler2D film;
uniform vec2 size;
uniform float count;
uniform float x_rotation, z_rotation, aperture, warp, magnify;
varying vec2 position;

const float PI = 3.14159265;

void main()
{
    // The panel k, left to right, and the point within it on the plane through the centre,
    // where the panel's half height is r(aperture / 2) / magnify, r(t) = sin t * warp / (warp + cos t).
    float u = (position.x + 1.0) * 0.5 * count;
    float k = min(floor(u), count - 1.0);
    float half_height = sin(aperture * 0.5) * warp / (warp + cos(aperture * 0.5)) / magnify;
    vec2 p = vec2(((u - k) * 2.0 - 1.0) * size.x / (count * size.y), position.y) * half_height;

    // The ray from the eye (0, 0, -warp) through p meets the unit sphere at the larger root.
    vec3 d = vec3(p, warp);
    float a = dot(d, d), b = -2.0 * warp * warp, c = warp * warp - 1.0;
    float t = (-b + sqrt(b * b - 4.0 * a * c)) / (2.0 * a);
    vec3 v = vec3(0.0, 0.0, -warp) + t * d;

    // Tilted by x_rotation: x right, z up, -y the horizon the view faces at pi/2.
    v = vec3(v.x, v.y * cos(x_rotation) - v.z * sin(x_rotation), v.y * sin(x_rotation) + v.z * cos(x_rotation));
    // Turning counter-clockwise seen from above brings lower longitudes to the centre.
    float longitude = atan(v.x, -v.y) - z_rotation;
    float latitude = asin(clamp(v.z, -1.0, 1.0));

    // Longitude 0 at the film's centre, growing to the right; the zenith at its top row.
    gl_FragColor = texture2D(film, vec2(longitude / (2.0 * PI) + 0.5, (k + 0.5 - latitude / PI) / count));
}
