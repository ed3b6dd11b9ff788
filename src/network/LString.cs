/*
 * Holds a string value tagged with a language identifier, as a protobuf-net message with two
 * optional string fields: language is field 1 and value is field 2. Fields the class does not
 * recognize are kept in the extension object, so they survive a re-serialize.
 */
using System;

namespace network
{
    /// <summary>
    /// 다국어지정 문자
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LString")]
    public partial class LString : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as "", which matches DefaultValue(""), so an unset language is left off the wire
        /// and a reader that gets no field 1 keeps "".
        /// </summary>
        private string _language = "";

        /// <summary>
        /// 언어ID
        /// </summary>
      
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="language", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string language
        {
            get { return _language; }
            set { _language = value; }
        }
        private string _value = "";
        /// <summary>
        /// 문자열
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
