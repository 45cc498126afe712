/*
 * Three protobuf message classes for login: PlayerBaseInfo carries a uuid string, LoginSuccessfull
 * wraps an optional PlayerBaseInfo, and LoginFaild carries an ErrorCode enum. Every class follows
 * the same pattern. A static parser builds empty instances and fills them through
 * MergeFrom(CodedInputStream). The descriptor is looked up by position in LoginReflection's file
 * descriptor. A copy constructor backs Clone, and Equals and GetHashCode compare field by field. A
 * field holding its proto3 default (empty string, null message, enum value 0) is not written, not
 * counted by CalculateSize and not copied by MergeFrom. CalculateSize must match WriteTo byte for
 * byte, because a parent message's length prefix is computed from it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Msg {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class PlayerBaseInfo : pb::IMessage<PlayerBaseInfo> {
    /// <summary>
    /// Parser.ParseFrom creates an instance with this factory and then fills it through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<PlayerBaseInfo> _parser = new pb::MessageParser<PlayerBaseInfo>(() => new PlayerBaseInfo());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public PlayerBaseInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public PlayerBaseInfo(PlayerBaseInfo other) : this() {
      // Copying the reference is enough because .NET strings are immutable.
      uuid_ = other.uuid_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<PlayerBaseInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 binds this class to the third message type in the login descriptor, so reordering
      // the message types there changes which descriptor is returned.
      get { return global::Msg.LoginReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public PlayerBaseInfo Clone() {
      return new PlayerBaseInfo(this);
    }

    /// <summary>Field number for the "uuid" field.</summary>
    public const int UuidFieldNumber = 1;
    /// <summary>
    /// The field starts as "" and the setter rejects null, so the Length checks below never see
    /// null.
    /// </summary>
    private string uuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Uuid {
      get { return uuid_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so an unset uuid is expressed as "".
        uuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as PlayerBaseInfo);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(PlayerBaseInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // This is an ordinal string comparison, and an empty uuid counts as unset, so a fresh
      // instance equals one whose uuid was set to "".
      if (Uuid != other.Uuid) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // An empty uuid leaves the hash at 1, the same as a default instance, which keeps the hash
      // consistent with Equals.
      if (Uuid.Length != 0) hash ^= Uuid.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Uuid.Length != 0) {
        // Tag 10 is (field 1 << 3) | wire type 2, the length-delimited type used for strings.
        output.WriteRawTag(10);
        output.WriteString(Uuid);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Uuid.Length != 0) {
        // One byte for the tag plus the length prefix and the UTF-8 bytes. For example, "abc"
        // gives 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Uuid);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(PlayerBaseInfo other) {
      if (other == null) {
        return;
      }
      // An empty uuid on the other side means unset, so it never clears a value already held here.
      if (other.Uuid.Length != 0) {
        Uuid = other.Uuid;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown fields are skipped and not kept, so they are lost when this message is
            // written out again.
            input.SkipLastField();
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            Uuid = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class LoginSuccessfull : pb::IMessage<LoginSuccessfull> {
    private static readonly pb::MessageParser<LoginSuccessfull> _parser = new pb::MessageParser<LoginSuccessfull>(() => new LoginSuccessfull());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public LoginSuccessfull() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public LoginSuccessfull(LoginSuccessfull other) : this() {
      // Cloning the nested message gives the copy its own PlayerBaseInfo, so later changes to one
      // do not show in the other.
      PlayerBaseInfo = other.playerBaseInfo_ != null ? other.PlayerBaseInfo.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<LoginSuccessfull> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 binds this class to the fourth message type in the login descriptor.
      get { return global::Msg.LoginReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public LoginSuccessfull Clone() {
      return new LoginSuccessfull(this);
    }

    /// <summary>Field number for the "PlayerBaseInfo" field.</summary>
    public const int PlayerBaseInfoFieldNumber = 1;
    private global::Msg.PlayerBaseInfo playerBaseInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Msg.PlayerBaseInfo PlayerBaseInfo {
      get { return playerBaseInfo_; }
      set {
        // Unlike the string setter, this one accepts null, and null means the field is absent.
        playerBaseInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as LoginSuccessfull);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(LoginSuccessfull other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns true when both are null and otherwise calls PlayerBaseInfo.Equals,
      // so the comparison comes down to the nested Uuid.
      if (!object.Equals(PlayerBaseInfo, other.PlayerBaseInfo)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (playerBaseInfo_ != null) hash ^= PlayerBaseInfo.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // A present but empty PlayerBaseInfo is still written, as tag 10 followed by a zero length,
      // so presence survives a round trip.
      if (playerBaseInfo_ != null) {
        output.WriteRawTag(10);
        // WriteMessage writes the nested message's length prefix and then its bytes.
        output.WriteMessage(PlayerBaseInfo);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (playerBaseInfo_ != null) {
        // For example, a nested uuid "abc" has size 5, so this adds 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlayerBaseInfo);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(LoginSuccessfull other) {
      if (other == null) {
        return;
      }
      if (other.playerBaseInfo_ != null) {
        // The nested message is merged into rather than replaced, so only the non-empty fields of
        // the other side overwrite the ones held here.
        if (playerBaseInfo_ == null) {
          playerBaseInfo_ = new global::Msg.PlayerBaseInfo();
        }
        PlayerBaseInfo.MergeFrom(other.PlayerBaseInfo);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Repeated occurrences of field 1 on the wire are merged into the same nested
            // instance, matching the behavior of MergeFrom(LoginSuccessfull).
            if (playerBaseInfo_ == null) {
              playerBaseInfo_ = new global::Msg.PlayerBaseInfo();
            }
            input.ReadMessage(playerBaseInfo_);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class LoginFaild : pb::IMessage<LoginFaild> {
    private static readonly pb::MessageParser<LoginFaild> _parser = new pb::MessageParser<LoginFaild>(() => new LoginFaild());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public LoginFaild() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public LoginFaild(LoginFaild other) : this() {
      code_ = other.code_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<LoginFaild> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 binds this class to the fifth message type in the login descriptor.
      get { return global::Msg.LoginReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public LoginFaild Clone() {
      return new LoginFaild(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// Value 0 is the proto3 default, so a failure carrying AccountOrPasswardNotMatch is sent as
      /// an empty message and read back as that same code.
      /// </summary>
      public enum ErrorCode {
        [pbr::OriginalName("AccountOrPasswardNotMatch")] AccountOrPasswardNotMatch = 0,
        /// <summary>
        ///账号错误
        /// </summary>
        [pbr::OriginalName("AccIDInvalid")] AccIdinvalid = 1,
        [pbr::OriginalName("LoginRepeat")] LoginRepeat = 2,
        [pbr::OriginalName("InnerError")] InnerError = 3,
      }
    }

    /// <summary>Field number for the "Code" field.</summary>
    public const int CodeFieldNumber = 1;
    /// <summary>
    /// Starting at the zero value matches what a parser yields when field 1 is absent.
    /// </summary>
    private global::Msg.LoginFaild.Types.ErrorCode code_ = global::Msg.LoginFaild.Types.ErrorCode.AccountOrPasswardNotMatch;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Msg.LoginFaild.Types.ErrorCode Code {
      get { return code_; }
      set {
        code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as LoginFaild);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(LoginFaild other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Code != other.Code) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // The default code leaves the hash at 1, matching a default instance.
      if (Code != global::Msg.LoginFaild.Types.ErrorCode.AccountOrPasswardNotMatch) hash ^= Code.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Code != global::Msg.LoginFaild.Types.ErrorCode.AccountOrPasswardNotMatch) {
        // Tag 8 is (field 1 << 3) | wire type 0, the varint type used for enums.
        output.WriteRawTag(8);
        output.WriteEnum((int) Code);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Code != global::Msg.LoginFaild.Types.ErrorCode.AccountOrPasswardNotMatch) {
        // Codes 1 to 3 fit in one varint byte, so a non-default code adds 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Code);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(LoginFaild other) {
      if (other == null) {
        return;
      }
      // Because the zero code is never copied, merging cannot reset a non-default code back to
      // AccountOrPasswardNotMatch.
      if (other.Code != global::Msg.LoginFaild.Types.ErrorCode.AccountOrPasswardNotMatch) {
        Code = other.Code;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // The cast has no range check, so a number outside the listed codes is kept as it is
            // in code_.
            code_ = (global::Msg.LoginFaild.Types.ErrorCode) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
