/*
 * Declares a protobuf-net message holding X and Y pairs of scale, offset, gap, loop and distance
 * settings. Every number is a float written in 4-byte fixed form. Each member whose initializer is
 * non-zero or true declares that same value as its DefaultValue, so untouched settings write
 * nothing and read back unchanged. Undeclared tags are kept in the extension object.
 */
using System;
using System.ComponentModel;
using GameData;
using log4net;
using ProtoBuf;

namespace GameData
{
    [ProtoContract(Name = "TGamePanorama")]
    [Serializable]
    public class GamePanorama : IExtensible
    {
        /// <summary>
        /// A scale of 1 is omitted on write and restored from this initializer on read. A scale of
        /// 0 is written, since it differs from the default.
        /// </summary>
        private float _scaleX = 1f;

        [ProtoMember(1, IsRequired = false, Name = "scaleX", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1f)]
        public float scaleX
        {
            get { return this._scaleX; }
            set { this._scaleX = value; }
        }

        private float _scaleY = 1f;

        [ProtoMember(2, IsRequired = false, Name = "scaleY", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1f)]
        public float scaleY
        {
            get { return this._scaleY; }
            set { this._scaleY = value; }
        }

        /// <summary>
        /// Offsets and gaps start at 0, the declared default, so only non-zero values reach the
        /// wire; negative floats cost the same 4 bytes as positive ones.
        /// </summary>
        private float _offsetX;

        [DefaultValue(0f)]
        [ProtoMember(3, IsRequired = false, Name = "offsetX", DataFormat = DataFormat.FixedSize)]
        public float offsetX
        {
            get { return this._offsetX; }
            set { this._offsetX = value; }
        }

        private float _offsetY;

        [ProtoMember(4, IsRequired = false, Name = "offsetY", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(0f)]
        public float offsetY
        {
            get { return this._offsetY; }
            set { this._offsetY = value; }
        }

        private float _gapX;

        [DefaultValue(0f)]
        [ProtoMember(5, IsRequired = false, Name = "gapX", DataFormat = DataFormat.FixedSize)]
        public float gapX
        {
            get { return this._gapX; }
            set { this._gapX = value; }
        }

        private float _gapY;

        [ProtoMember(6, IsRequired = false, Name = "gapY", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(0f)]
        public float gapY
        {
            get { return this._gapY; }
            set { this._gapY = value; }
        }

        /// <summary>
        /// For both loop flags only false is written. An absent tag reads back as true from the
        /// initializer.
        /// </summary>
        private bool _loopX = true;

        [ProtoMember(7, IsRequired = false, Name = "loopX", DataFormat = DataFormat.Default)]
        [DefaultValue(true)]
        public bool loopX
        {
            get { return this._loopX; }
            set { this._loopX = value; }
        }

        private bool _loopY = true;

        [ProtoMember(8, IsRequired = false, Name = "loopY", DataFormat = DataFormat.Default)]
        [DefaultValue(true)]
        public bool loopY
        {
            get { return this._loopY; }
            set { this._loopY = value; }
        }

        /// <summary>
        /// Distance 8 matches its DefaultValue and is skipped. A value such as 8.5 is written as a
        /// 1-byte key plus 4 fixed bytes, 5 bytes in all.
        /// </summary>
        private float _distanceX = 8f;

        [DefaultValue(8f)]
        [ProtoMember(9, IsRequired = false, Name = "distanceX", DataFormat = DataFormat.FixedSize)]
        public float distanceX
        {
            get { return this._distanceX; }
            set { this._distanceX = value; }
        }

        private float _distanceY = 8f;

        [ProtoMember(10, IsRequired = false, Name = "distanceY", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(8f)]
        public float distanceY
        {
            get { return this._distanceY; }
            set { this._distanceY = value; }
        }

        private IExtension _extensionObject;

        /// <summary>
        /// The extension field is created only when protobuf-net requests it with createIfMissing
        /// set.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
        }
    }
}
