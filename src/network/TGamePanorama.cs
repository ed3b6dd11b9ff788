/*
 * Holds per-axis float and bool settings as a protobuf-net contract, each with its default set
 * both as a field initializer and as DefaultValue. An untouched instance therefore writes no
 * tagged fields, and an empty message reads back equal to a new instance.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace network
{
    [Serializable]
    [ProtoContract(Name = @"TGamePanorama")]
    public class TGamePanorama : IExtensible
    {
        /// <summary>
        /// Scale starts at 1 rather than 0, so a message lacking tag 1 reads back as 1; a scaleX of
        /// 1.5 is written as a one-byte key plus four fixed bytes, five in all.
        /// </summary>
        private float _scaleX = 1;
        private float _scaleY = 1;
        private float _offsetX;
        private float _offsetY;
        private float _gapX;
        private float _gapY;
        /// <summary>
        /// Loops start true, so only false values reach the wire.
        /// </summary>
        private bool _loopX = true;
        private bool _loopY = true;
        /// <summary>
        /// Starts at 8 to match DefaultValue(8.0f); changing either alone would make an unwritten
        /// distance read back as a different value.
        /// </summary>
        private float _distanceX = 8;
        private float _distanceY = 8;

        [ProtoMember(1, IsRequired = false, Name = @"scaleX", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1.0f)]
        public float scaleX
        {
            get { return _scaleX; }
            set { _scaleX = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"scaleY", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1.0f)]
        public float scaleY
        {
            get { return _scaleY; }
            set { _scaleY = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"offsetX", DataFormat = DataFormat.FixedSize)]
        [DefaultValue((float)0)]
        public float offsetX
        {
            get { return _offsetX; }
            set { _offsetX = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"offsetY", DataFormat = DataFormat.FixedSize)]
        [DefaultValue((float)0)]
        public float offsetY
        {
            get { return _offsetY; }
            set { _offsetY = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"gapX", DataFormat = DataFormat.FixedSize)]
        [DefaultValue((float)0)]
        public float gapX
        {
            get { return _gapX; }
            set { _gapX = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"gapY", DataFormat = DataFormat.FixedSize)]
        [DefaultValue((float)0)]
        public float gapY
        {
            get { return _gapY; }
            set { _gapY = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"loopX", DataFormat = DataFormat.Default)]
        [DefaultValue(true)]
        public bool loopX
        {
            get { return _loopX; }
            set { _loopX = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"loopY", DataFormat = DataFormat.Default)]
        [DefaultValue(true)]
        public bool loopY
        {
            get { return _loopY; }
            set { _loopY = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"distanceX", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(8.0f)]
        public float distanceX
        {
            get { return _distanceX; }
            set { _distanceX = value; }
        }

        [ProtoMember(10, IsRequired = false, Name = @"distanceY", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(8.0f)]
        public float distanceY
        {
            get { return _distanceY; }
            set { _distanceY = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields whose tags are not declared here, creating the store only when asked, so
        /// they survive a read and rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
