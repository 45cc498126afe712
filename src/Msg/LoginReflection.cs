#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Msg {
  /// <summary>Holder for reflection information generated from login.proto</summary>
  public static class LoginReflection {
    #region Descriptor
    /// <summary>File descriptor for login.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Registers the five login message types in file order: LoginRequest, Ping, PlayerBaseInfo,
    /// LoginSuccessfull and LoginFaild. The messages in login.cs read indexes 2 to 4 of this list.
    /// LoginRequest and Ping are empty and have no C# class, so their entries are null.
    /// </summary>
    static LoginReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cgtsb2dpbi5wcm90bxIDTXNnIg4KDExvZ2luUmVxdWVzdCIGCgRQaW5nIh4K",
            "DlBsYXllckJhc2VJbmZvEgwKBHV1aWQYASABKAkiPwoQTG9naW5TdWNjZXNz",
            "ZnVsbBIrCg5QbGF5ZXJCYXNlSW5mbxgBIAEoCzITLk1zZy5QbGF5ZXJCYXNl",
            "SW5mbyKUAQoKTG9naW5GYWlsZBInCgRDb2RlGAEgASgOMhkuTXNnLkxvZ2lu",
            "RmFpbGQuRXJyb3JDb2RlIl0KCUVycm9yQ29kZRIdChlBY2NvdW50T3JQYXNz",
            "d2FyZE5vdE1hdGNoEAASEAoMQWNjSURJbnZhbGlkEAESDwoLTG9naW5SZXBl",
            "YXQQAhIOCgpJbm5lckVycm9yEANiBnByb3RvMw=="));
      // No dependency descriptors are passed, because the file imports nothing.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            null,
            null,
            new pbr::GeneratedClrTypeInfo(typeof(global::Msg.PlayerBaseInfo), global::Msg.PlayerBaseInfo.Parser, new[]{ "Uuid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Msg.LoginSuccessfull), global::Msg.LoginSuccessfull.Parser, new[]{ "PlayerBaseInfo" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Msg.LoginFaild), global::Msg.LoginFaild.Parser, new[]{ "Code" }, null, new[]{ typeof(global::Msg.LoginFaild.Types.ErrorCode) }, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
