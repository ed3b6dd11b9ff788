// Stand-in for the NAudio.Vorbis package, which NuGet does not serve here: only the members Creator calls, decoding with NVorbis into an NAudio WaveStream of 32-bit float samples.
using System;
using NAudio.Wave;
using NVorbis;

namespace NAudio.Vorbis
{
    /// <summary>
    /// Unlike the NAudio.Vorbis class, this reader does not implement ISampleProvider, so its
    /// samples come out only as bytes through Read.
    /// </summary>
    public class VorbisWaveReader : WaveStream
    {
        private readonly VorbisReader reader;
        private readonly WaveFormat format;
        private float[] samples = new float[0];

        public VorbisWaveReader(string fileName)
        {
            reader = new VorbisReader(fileName);
            format = WaveFormat.CreateIeeeFloatWaveFormat(reader.SampleRate, reader.Channels);
        }

        public override WaveFormat WaveFormat => format;

        public override long Length => reader.TotalSamples * format.BlockAlign;

        public override long Position
        {
            get => reader.SamplePosition * format.BlockAlign;
            set => reader.SamplePosition = value / format.BlockAlign;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int wanted = count / format.BlockAlign * format.Channels;
            if (samples.Length < wanted) samples = new float[wanted];
            int read = reader.ReadSamples(samples, 0, wanted);
            Buffer.BlockCopy(samples, 0, buffer, offset, read * sizeof(float));
            return read * sizeof(float);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) reader.Dispose();
            base.Dispose(disposing);
        }
    }
}
