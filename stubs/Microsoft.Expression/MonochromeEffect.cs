// Stand-in for the Blend SDK's MonochromeEffect (Microsoft.Expression.Effects, not served here): shows an element in shades of Color.
// Its pixel shader is a small ps_2_0 program written out below as shader tokens (no shader compiler is needed to build it).
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Microsoft.Expression.Media.Effects
{
    public class MonochromeEffect : ShaderEffect
    {
        private static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(MonochromeEffect), 0);

        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(MonochromeEffect),
            new UIPropertyMetadata(Colors.White, PixelShaderConstantCallback(0)));

        private static readonly PixelShader Shader = CreateShader();

        public MonochromeEffect()
        {
            PixelShader = Shader;
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(ColorProperty);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        /// <summary>
        /// ps_2_0: gray = dot(pixel.rgb, luma weights); out.rgb = gray * Color.rgb (c0); out.a = pixel.a.
        /// </summary>
        private static PixelShader CreateShader()
        {
            uint F(float value) => BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            uint[] tokens =
            {
                0xFFFF0200,                                                     // ps_2_0
                0x05000051, 0xA00F0001, F(0.299f), F(0.587f), F(0.114f), 0,     // def c1, 0.299, 0.587, 0.114, 0
                0x0200001F, 0x80000000, 0xB0030000,                             // dcl t0.xy
                0x0200001F, 0x90000000, 0xA00F0800,                             // dcl_2d s0
                0x03000042, 0x800F0000, 0xB0E40000, 0xA0E40800,                 // texld r0, t0, s0
                0x03000008, 0x80010001, 0x80E40000, 0xA0E40001,                 // dp3 r1.x, r0, c1
                0x03000005, 0x80070000, 0x80000001, 0xA0E40000,                 // mul r0.xyz, r1.x, c0
                0x02000001, 0x800F0800, 0x80E40000,                             // mov oC0, r0
                0x0000FFFF                                                      // end
            };
            var bytes = new byte[tokens.Length * 4];
            Buffer.BlockCopy(tokens, 0, bytes, 0, bytes.Length);
            var shader = new PixelShader();
            shader.SetStreamSource(new MemoryStream(bytes));
            shader.Freeze();
            return shader;
        }
    }
}
