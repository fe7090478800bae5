/*
 * Four protobuf message classes make up two request/reply pairs. Each request holds a circle id
 * string, an int service id, an instance name and a fourth string: JSON configuration text in
 * ConfigureServiceRequest, a token name in LogintoServiceRequest. Each reply holds an optional
 * ReturnStatus submessage, and the login reply also holds a returned string. Every class encodes
 * through InternalWriteTo, predicts its encoded length with CalculateSize, and decodes through
 * InternalMergeFrom, which the static Parser and MergeFrom(CodedInputStream) reach through the
 * library's raw read path. Fields left at their defaults (empty string, zero, null status) are not
 * written or hashed, and tags the parsers do not recognise are kept and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace lorveno {

  /// <summary>
  /// The request side of the configure exchange. Its three string fields start as "" and their
  /// setters reject null, so the Length checks in the other members can read them without a null
  /// test.
  /// </summary>
  public sealed class ConfigureServiceRequest : pb::IMessage<ConfigureServiceRequest>, pb::IBufferMessage {
    /// <summary>
    /// The parser's factory builds an empty instance, and parsing merges the input into it, so
    /// unset fields keep their defaults. The parser itself is static and shared, but each parse
    /// gets a fresh message.
    /// </summary>
    private static readonly pb::MessageParser<ConfigureServiceRequest> _parser = new pb::MessageParser<ConfigureServiceRequest>(() => new ConfigureServiceRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in. Members here either test it for
    /// null or pass it to the static UnknownFieldSet helpers, which take a null set.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<ConfigureServiceRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position (116) in the CircleReflection message
      // list, so this index must match that list's order.
      get { return global::lorveno.CircleReflection.Descriptor.MessageTypes[116]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ConfigureServiceRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ConfigureServiceRequest(ConfigureServiceRequest other) : this() {
      // The string fields can be shared with the source because strings are immutable. The unknown
      // fields go through UnknownFieldSet.Clone rather than being assigned.
      circleId_ = other.circleId_;
      serviceId_ = other.serviceId_;
      instanceName_ = other.instanceName_;
      serviceConfigurationJson_ = other.serviceConfigurationJson_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ConfigureServiceRequest Clone() {
      return new ConfigureServiceRequest(this);
    }

    public const int CircleIdFieldNumber = 1;
    private string circleId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string CircleId {
      get { return circleId_; }
      set {
        // CheckNotNull throws on null. This keeps the field non-null, and GetHashCode,
        // CalculateSize and InternalWriteTo depend on that.
        circleId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ServiceIdFieldNumber = 2;
    /// <summary>
    /// Zero is the default and counts as unset, so a ServiceId of 0 is not written and does not
    /// overwrite a value during MergeFrom.
    /// </summary>
    private int serviceId_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int ServiceId {
      get { return serviceId_; }
      set {
        serviceId_ = value;
      }
    }

    public const int InstanceNameFieldNumber = 3;
    private string instanceName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string InstanceName {
      get { return instanceName_; }
      set {
        instanceName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ServiceConfigurationJsonFieldNumber = 4;
    private string serviceConfigurationJson_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string ServiceConfigurationJson {
      get { return serviceConfigurationJson_; }
      set {
        serviceConfigurationJson_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as ConfigureServiceRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(ConfigureServiceRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string != operator compares by value and ordinal, so two messages built separately
      // with the same text are equal. Unknown fields are compared last.
      if (CircleId != other.CircleId) return false;
      if (ServiceId != other.ServiceId) return false;
      if (InstanceName != other.InstanceName) return false;
      if (ServiceConfigurationJson != other.ServiceConfigurationJson) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field only. Equal messages have the
      // same fields at default, so they produce the same hash.
      int hash = 1;
      if (CircleId.Length != 0) hash ^= CircleId.GetHashCode();
      if (ServiceId != 0) hash ^= ServiceId.GetHashCode();
      if (InstanceName.Length != 0) hash ^= InstanceName.GetHashCode();
      if (ServiceConfigurationJson.Length != 0) hash ^= ServiceConfigurationJson.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging, not as its binary encoding.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage sends the stream back through InternalWriteTo below, so the field layout
      // is defined in one place.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 shifted left three bits with wire type 2 (length-delimited): 1<<3|2 =
      // 10. Fields go out in ascending number and are skipped when empty.
      if (CircleId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(CircleId);
      }
      if (ServiceId != 0) {
        // Tag 16 is field 2 with wire type 0 (varint): 2<<3|0 = 16.
        output.WriteRawTag(16);
        output.WriteInt32(ServiceId);
      }
      if (InstanceName.Length != 0) {
        // Tag 26 is field 3 with wire type 2: 3<<3|2 = 26.
        output.WriteRawTag(26);
        output.WriteString(InstanceName);
      }
      if (ServiceConfigurationJson.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ServiceConfigurationJson);
      }
      // Unknown fields go after the known ones, so a message parsed and written again keeps data
      // this class does not model.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      // The total must equal exactly what InternalWriteTo emits. Each tag counts 1 byte because
      // field numbers below 16 fit in a single-byte tag. For CircleId "abc", ComputeStringSize
      // gives 1 length byte plus 3 = 4, so 5 in all.
      int size = 0;
      if (CircleId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CircleId);
      }
      if (ServiceId != 0) {
        // A varint int32 costs 1 to 5 bytes when non-negative. ServiceId 300 needs 2 bytes, giving
        // 3 with the tag. A negative value is sign-extended to 10 bytes, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ServiceId);
      }
      if (InstanceName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(InstanceName);
      }
      if (ServiceConfigurationJson.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ServiceConfigurationJson);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(ConfigureServiceRequest other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite. Merging in a message whose CircleId is "" keeps the
      // current CircleId, so MergeFrom cannot clear a field.
      if (other.CircleId.Length != 0) {
        CircleId = other.CircleId;
      }
      if (other.ServiceId != 0) {
        ServiceId = other.ServiceId;
      }
      if (other.InstanceName.Length != 0) {
        InstanceName = other.InstanceName;
      }
      if (other.ServiceConfigurationJson.Length != 0) {
        ServiceConfigurationJson = other.ServiceConfigurationJson;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage routes the stream into InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. If a field appears twice, its
      // later value replaces the earlier one.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Anything not matching a case lands here, including a known field number with an
            // unexpected wire type. For example, field 2 sent length-delimited has tag 18, not 16,
            // and is stored as unknown.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            CircleId = input.ReadString();
            break;
          }
          case 16: {
            ServiceId = input.ReadInt32();
            break;
          }
          case 26: {
            InstanceName = input.ReadString();
            break;
          }
          case 34: {
            ServiceConfigurationJson = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// The reply to the configure request. Its only field is an optional ReturnStatus, where null
  /// means absent.
  /// </summary>
  public sealed class ConfigureServiceReply : pb::IMessage<ConfigureServiceReply>, pb::IBufferMessage {
    private static readonly pb::MessageParser<ConfigureServiceReply> _parser = new pb::MessageParser<ConfigureServiceReply>(() => new ConfigureServiceReply());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<ConfigureServiceReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 117 picks this message's descriptor by position in the same list as the request.
      get { return global::lorveno.CircleReflection.Descriptor.MessageTypes[117]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ConfigureServiceReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ConfigureServiceReply(ConfigureServiceReply other) : this() {
      // The copy calls Clone on the status instead of sharing the reference. A null status stays
      // null.
      status_ = other.status_ != null ? other.status_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ConfigureServiceReply Clone() {
      return new ConfigureServiceReply(this);
    }

    public const int StatusFieldNumber = 1;
    private global::lorveno.ReturnStatus status_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::lorveno.ReturnStatus Status {
      get { return status_; }
      set {
        // Unlike the string setters, this accepts null. Setting null clears the field, which is
        // then skipped by hashing, sizing and writing.
        status_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as ConfigureServiceReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(ConfigureServiceReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns true when both statuses are null and false when only one is.
      // Otherwise it defers to ReturnStatus.Equals.
      if (!object.Equals(Status, other.Status)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      if (status_ != null) hash ^= Status.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (status_ != null) {
        // Tag 10 is field 1 length-delimited. WriteMessage writes the submessage's length and then
        // its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Status);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (status_ != null) {
        // A status that is present but empty still counts here. It encodes as tag 10 followed by
        // length 0, 2 bytes in all, so presence survives a round trip.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Status);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(ConfigureServiceReply other) {
      if (other == null) {
        return;
      }
      if (other.status_ != null) {
        // Creates an empty status only when there is none. It then merges field by field into the
        // existing one rather than replacing it, so fields unset in other.Status are kept.
        if (status_ == null) {
          Status = new global::lorveno.ReturnStatus();
        }
        Status.MergeFrom(other.Status);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A second occurrence of field 1 in the input is merged into the status already read,
            // not replacing it.
            if (status_ == null) {
              Status = new global::lorveno.ReturnStatus();
            }
            input.ReadMessage(Status);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// The request side of the login exchange. Its field numbers and wire types match
  /// ConfigureServiceRequest, so bytes from either type decode as the other, with field 4 landing
  /// in TokenName here.
  /// </summary>
  public sealed class LogintoServiceRequest : pb::IMessage<LogintoServiceRequest>, pb::IBufferMessage {
    private static readonly pb::MessageParser<LogintoServiceRequest> _parser = new pb::MessageParser<LogintoServiceRequest>(() => new LogintoServiceRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<LogintoServiceRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 118 selects this message's descriptor by position.
      get { return global::lorveno.CircleReflection.Descriptor.MessageTypes[118]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public LogintoServiceRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public LogintoServiceRequest(LogintoServiceRequest other) : this() {
      // Strings are immutable, so sharing them with the source is harmless. Unknown fields go
      // through UnknownFieldSet.Clone.
      circleId_ = other.circleId_;
      serviceId_ = other.serviceId_;
      instanceName_ = other.instanceName_;
      tokenName_ = other.tokenName_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public LogintoServiceRequest Clone() {
      return new LogintoServiceRequest(this);
    }

    public const int CircleIdFieldNumber = 1;
    private string circleId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string CircleId {
      get { return circleId_; }
      set {
        circleId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ServiceIdFieldNumber = 2;
    private int serviceId_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int ServiceId {
      get { return serviceId_; }
      set {
        serviceId_ = value;
      }
    }

    public const int InstanceNameFieldNumber = 3;
    private string instanceName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string InstanceName {
      get { return instanceName_; }
      set {
        instanceName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int TokenNameFieldNumber = 4;
    private string tokenName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string TokenName {
      get { return tokenName_; }
      set {
        // Null is rejected here as for the other strings. An empty TokenName is valid but is not
        // encoded.
        tokenName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as LogintoServiceRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(LogintoServiceRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CircleId != other.CircleId) return false;
      if (ServiceId != other.ServiceId) return false;
      if (InstanceName != other.InstanceName) return false;
      // TokenName is compared by value like the other strings before the unknown fields are
      // compared.
      if (TokenName != other.TokenName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // As in the configure request, only non-default fields feed the XOR, so a fresh message
      // hashes to 1 when it has no unknown fields.
      if (CircleId.Length != 0) hash ^= CircleId.GetHashCode();
      if (ServiceId != 0) hash ^= ServiceId.GetHashCode();
      if (InstanceName.Length != 0) hash ^= InstanceName.GetHashCode();
      if (TokenName.Length != 0) hash ^= TokenName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (CircleId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(CircleId);
      }
      if (ServiceId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ServiceId);
      }
      if (InstanceName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(InstanceName);
      }
      if (TokenName.Length != 0) {
        // Tag 34 is field 4 with wire type 2: 4<<3|2 = 34.
        output.WriteRawTag(34);
        output.WriteString(TokenName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (CircleId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CircleId);
      }
      if (ServiceId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ServiceId);
      }
      if (InstanceName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(InstanceName);
      }
      if (TokenName.Length != 0) {
        // For a token name of 200 ASCII characters, the length prefix takes 2 bytes, so this adds
        // 1 + 2 + 200 = 203.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TokenName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(LogintoServiceRequest other) {
      if (other == null) {
        return;
      }
      if (other.CircleId.Length != 0) {
        CircleId = other.CircleId;
      }
      if (other.ServiceId != 0) {
        ServiceId = other.ServiceId;
      }
      if (other.InstanceName.Length != 0) {
        InstanceName = other.InstanceName;
      }
      // An empty TokenName in other keeps the current value, as with the other fields.
      if (other.TokenName.Length != 0) {
        TokenName = other.TokenName;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            CircleId = input.ReadString();
            break;
          }
          case 16: {
            ServiceId = input.ReadInt32();
            break;
          }
          case 26: {
            InstanceName = input.ReadString();
            break;
          }
          case 34: {
            // ReadString decodes the UTF-8 bytes of the length-delimited field. A later occurrence
            // overwrites an earlier one.
            TokenName = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// The reply to the login request. It holds an optional ReturnStatus and a ServiceReturn string,
  /// which defaults to "".
  /// </summary>
  public sealed class LogintoServiceReply : pb::IMessage<LogintoServiceReply>, pb::IBufferMessage {
    private static readonly pb::MessageParser<LogintoServiceReply> _parser = new pb::MessageParser<LogintoServiceReply>(() => new LogintoServiceReply());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<LogintoServiceReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 119 selects this message's descriptor by position.
      get { return global::lorveno.CircleReflection.Descriptor.MessageTypes[119]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public LogintoServiceReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public LogintoServiceReply(LogintoServiceReply other) : this() {
      // The status goes through its Clone while the string reference is shared. A null status
      // stays null in the copy.
      status_ = other.status_ != null ? other.status_.Clone() : null;
      serviceReturn_ = other.serviceReturn_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public LogintoServiceReply Clone() {
      return new LogintoServiceReply(this);
    }

    public const int StatusFieldNumber = 1;
    private global::lorveno.ReturnStatus status_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::lorveno.ReturnStatus Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    public const int ServiceReturnFieldNumber = 2;
    private string serviceReturn_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string ServiceReturn {
      get { return serviceReturn_; }
      set {
        // Null is rejected. An empty string is the unset value and is skipped when writing.
        serviceReturn_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as LogintoServiceReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(LogintoServiceReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The status is compared with null-tolerant object.Equals, then ServiceReturn is compared by
      // ordinal value.
      if (!object.Equals(Status, other.Status)) return false;
      if (ServiceReturn != other.ServiceReturn) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // Status contributes only when present and ServiceReturn only when non-empty. A reply with
      // neither and no unknown fields hashes to 1.
      if (status_ != null) hash ^= Status.GetHashCode();
      if (ServiceReturn.Length != 0) hash ^= ServiceReturn.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (status_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Status);
      }
      if (ServiceReturn.Length != 0) {
        // Tag 18 is field 2 with wire type 2: 2<<3|2 = 18. This differs from the requests' varint
        // field 2 (tag 16).
        output.WriteRawTag(18);
        output.WriteString(ServiceReturn);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (status_ != null) {
        // With an empty status and ServiceReturn "ok", this reaches 2 + (1 + 1 + 2) = 6 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Status);
      }
      if (ServiceReturn.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ServiceReturn);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(LogintoServiceReply other) {
      if (other == null) {
        return;
      }
      // The status is merged into any existing one field by field, creating it first when absent.
      // ServiceReturn is replaced only by a non-empty value.
      if (other.status_ != null) {
        if (status_ == null) {
          Status = new global::lorveno.ReturnStatus();
        }
        Status.MergeFrom(other.Status);
      }
      if (other.ServiceReturn.Length != 0) {
        ServiceReturn = other.ServiceReturn;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (status_ == null) {
              Status = new global::lorveno.ReturnStatus();
            }
            input.ReadMessage(Status);
            break;
          }
          // A field 2 sent as a varint (tag 16) would not match here and would go to the unknown
          // fields instead.
          case 18: {
            ServiceReturn = input.ReadString();
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
