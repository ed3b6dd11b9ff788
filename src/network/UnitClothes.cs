/*
 * Declares TUnitClothes, a protobuf-net message with eleven optional TItem slots at tags 1 to 11,
 * used as the clothes field of TUnit. Each slot is its own nested message: null by default,
 * written only when set, and left null when its tag is absent. The class has no logic;
 * protobuf-net reads and writes it through the attributes, and any tags it does not declare go to
 * the extension object.
 */
namespace network
{
    using global::System;
    using global::System.ComponentModel;

    [Serializable(), global::ProtoBuf.ProtoContract(Name=@"TUnitClothes")]
    public class TUnitClothes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A null slot writes nothing, so a slot that was cleared comes back null after a round
        /// trip rather than as an empty TItem; each slot must be tested before it is dereferenced.
        /// </summary>
        private TItem _hat = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hat", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TItem hat
        {
            get { return _hat; }
            set { _hat = value; }
        }
        private TItem _armor = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TItem armor
        {
            get { return _armor; }
            set { _armor = value; }
        }
        private TItem _weapon = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TItem weapon
        {
            get { return _weapon; }
            set { _weapon = value; }
        }
        private TItem _shield = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"shield", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TItem shield
        {
            get { return _shield; }
            set { _shield = value; }
        }
        private TItem _shoes = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"shoes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TItem shoes
        {
            get { return _shoes; }
            set { _shoes = value; }
        }
        private TItem _ring1 = null;
        /// <summary>
        /// ring1 and ring2 (tags 6 and 7), like acc1 and acc2 (tags 8 and 9), are independent
        /// fields of the same type. Nothing here prevents one TItem instance from being assigned to
        /// both; in that case it is serialized twice and read back as two separate objects.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ring1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TItem ring1
        {
            get { return _ring1; }
            set { _ring1 = value; }
        }
        private TItem _ring2 = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ring2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TItem ring2
        {
            get { return _ring2; }
            set { _ring2 = value; }
        }
        private TItem _acc1 = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"acc1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TItem acc1
        {
            get { return _acc1; }
            set { _acc1 = value; }
        }
        private TItem _acc2 = null;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"acc2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TItem acc2
        {
            get { return _acc2; }
            set { _acc2 = value; }
        }
        private TItem _wing = null;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TItem wing
        {
            get { return _wing; }
            set { _wing = value; }
        }
        private TItem _avatar = null;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TItem avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        /// <summary>
        /// Lazily created store for tags this message does not declare, so a TUnitClothes read from
        /// data carrying extra slots keeps them for the next write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
