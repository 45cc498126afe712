/*
 * Builds and exposes the Protobuf file descriptor for the three local save messages used by
 * Profile, StageData and PartEquipData. A static constructor decodes an embedded serialized
 * descriptor and links it with no dependency files. It then binds each message to its CLR type,
 * parser and property names. The runtime runs it once, before Descriptor is first read.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace LocalProto {
  /// <summary>Holder for reflection information generated from Local.proto</summary>
  public static class LocalReflection {
    #region Descriptor
    /// <summary>File descriptor for Local.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first access to the class, so descriptor is already set whenever
    /// Descriptor returns it.
    /// </summary>
    static LocalReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cgtsb2NhbC5wcm90bxIKTG9jYWxQcm90byLqAQoOUHJvZmlsZUxvY2FsUEIS",
            "CgoCSWQYASABKAkSDwoHRXF1aXBJZBgCIAEoCRIcChRDdXJyZW50QmF0dGxl",
            "RXF1aXBJZBgDIAEoCRIbChNNYWluTWlzc2lvblByb2dyZXNzGAQgASgJEgwK",
            "BEdvbGQYBSABKAUSDwoHRGlhbW9uZBgGIAEoBRILCgNFeHAYByABKAUSCwoD",
            "QVRLGAggASgCEgsKA0RFRhgJIAEoAhIKCgJIUBgKIAEoAhILCgNET0cYCyAB",
            "KAISDwoHR29sZE1heBgMIAEoBRIQCghBZHNDb3VudBgNIAEoBSImChBTdGFn",
            "ZURhdGFMb2NhbFBCEhIKCkNsZWFyQ291bnQYASABKAUiQwoUUGFydEVxdWlw",
            "RGF0YUxvY2FsUEISCgoCSWQYASABKAkSDgoGVW5Mb2NrGAIgASgIEg8KB1Jl",
            "ZnJlc2gYAyABKAhiBnByb3RvMw=="));
      // The empty array means the descriptor imports no other proto files. The type-info list
      // binds the messages by position, and each name array must match that message's generated
      // property names so reflection can resolve its fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::LocalProto.ProfileLocalPB), global::LocalProto.ProfileLocalPB.Parser, new[]{ "Id", "EquipId", "CurrentBattleEquipId", "MainMissionProgress", "Gold", "Diamond", "Exp", "ATK", "DEF", "HP", "DOG", "GoldMax", "AdsCount" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LocalProto.StageDataLocalPB), global::LocalProto.StageDataLocalPB.Parser, new[]{ "ClearCount" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::LocalProto.PartEquipDataLocalPB), global::LocalProto.PartEquipDataLocalPB.Parser, new[]{ "Id", "UnLock", "Refresh" }, null, null, null)
          }));
    }
    #endregion

  }
}
