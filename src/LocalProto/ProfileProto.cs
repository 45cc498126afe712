/*
 * Protocol Buffers message classes for locally stored profile, stage and part-equipment data, in
 * proto3 style on Google.Protobuf. Each class writes only the fields that differ from their
 * default (empty string, 0, 0F or false) and reads them back through a tag switch, so default
 * values never reach the wire. CalculateSize must agree with WriteTo byte for byte, and the tags
 * in WriteTo and MergeFrom(CodedInputStream) must match. Parser builds instances for decoding,
 * Clone and the copy constructor duplicate them, and Equals, GetHashCode and ToString compare,
 * hash and print them by field value.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace LocalProto {

  #region Messages
  public sealed class ProfileLocalPB : pb::IMessage<ProfileLocalPB> {
    /// <summary>
    /// MessageParser calls this factory for a fresh instance and then fills it through
    /// MergeFrom(CodedInputStream), so ParseFrom on Parser is the usual way to turn bytes into a
    /// profile.
    /// </summary>
    private static readonly pb::MessageParser<ProfileLocalPB> _parser = new pb::MessageParser<ProfileLocalPB>(() => new ProfileLocalPB());
    public static pb::MessageParser<ProfileLocalPB> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message in the LocalReflection file descriptor; the
      // stage and part-equipment classes use 1 and 2, so the order there and here must agree.
      get { return global::LocalProto.LocalReflection.Descriptor.MessageTypes[0]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ProfileLocalPB() {
    }

    /// <summary>
    /// Copies all 13 backing fields directly; strings are immutable and the rest are value types,
    /// so the copy shares no mutable state with the source.
    /// </summary>
    public ProfileLocalPB(ProfileLocalPB other) : this() {
      id_ = other.id_;
      equipId_ = other.equipId_;
      currentBattleEquipId_ = other.currentBattleEquipId_;
      mainMissionProgress_ = other.mainMissionProgress_;
      gold_ = other.gold_;
      diamond_ = other.diamond_;
      exp_ = other.exp_;
      aTK_ = other.aTK_;
      dEF_ = other.dEF_;
      hP_ = other.hP_;
      dOG_ = other.dOG_;
      goldMax_ = other.goldMax_;
      adsCount_ = other.adsCount_;
    }

    /// <summary>
    /// Clone goes through the copy constructor, so edits to the result never reach the original.
    /// </summary>
    public ProfileLocalPB Clone() {
      return new ProfileLocalPB(this);
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Starts as empty rather than null, matching proto3's default string.
    /// </summary>
    private string id_ = "";
    public string Id {
      get { return id_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so the string fields are never null
        // and the Length checks in WriteTo, CalculateSize and GetHashCode cannot fail on them.
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "EquipId" field.</summary>
    public const int EquipIdFieldNumber = 2;
    private string equipId_ = "";
    public string EquipId {
      get { return equipId_; }
      set {
        equipId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CurrentBattleEquipId" field.</summary>
    public const int CurrentBattleEquipIdFieldNumber = 3;
    private string currentBattleEquipId_ = "";
    public string CurrentBattleEquipId {
      get { return currentBattleEquipId_; }
      set {
        currentBattleEquipId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MainMissionProgress" field.</summary>
    public const int MainMissionProgressFieldNumber = 4;
    private string mainMissionProgress_ = "";
    public string MainMissionProgress {
      get { return mainMissionProgress_; }
      set {
        mainMissionProgress_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Gold" field.</summary>
    public const int GoldFieldNumber = 5;
    private int gold_;
    /// <summary>
    /// No range check; a negative value is still written as a varint, which Protocol Buffers
    /// encodes in 10 bytes for int32.
    /// </summary>
    public int Gold {
      get { return gold_; }
      set {
        gold_ = value;
      }
    }

    /// <summary>Field number for the "Diamond" field.</summary>
    public const int DiamondFieldNumber = 6;
    private int diamond_;
    public int Diamond {
      get { return diamond_; }
      set {
        diamond_ = value;
      }
    }

    /// <summary>Field number for the "Exp" field.</summary>
    public const int ExpFieldNumber = 7;
    private int exp_;
    public int Exp {
      get { return exp_; }
      set {
        exp_ = value;
      }
    }

    /// <summary>Field number for the "ATK" field.</summary>
    public const int ATKFieldNumber = 8;
    private float aTK_;
    /// <summary>
    /// Float fields travel as fixed 4-byte values, so their encoded size does not depend on the
    /// value.
    /// </summary>
    public float ATK {
      get { return aTK_; }
      set {
        aTK_ = value;
      }
    }

    /// <summary>Field number for the "DEF" field.</summary>
    public const int DEFFieldNumber = 9;
    private float dEF_;
    public float DEF {
      get { return dEF_; }
      set {
        dEF_ = value;
      }
    }

    /// <summary>Field number for the "HP" field.</summary>
    public const int HPFieldNumber = 10;
    private float hP_;
    public float HP {
      get { return hP_; }
      set {
        hP_ = value;
      }
    }

    /// <summary>Field number for the "DOG" field.</summary>
    public const int DOGFieldNumber = 11;
    private float dOG_;
    public float DOG {
      get { return dOG_; }
      set {
        dOG_ = value;
      }
    }

    /// <summary>Field number for the "GoldMax" field.</summary>
    public const int GoldMaxFieldNumber = 12;
    private int goldMax_;
    public int GoldMax {
      get { return goldMax_; }
      set {
        goldMax_ = value;
      }
    }

    /// <summary>Field number for the "AdsCount" field.</summary>
    public const int AdsCountFieldNumber = 13;
    private int adsCount_;
    public int AdsCount {
      get { return adsCount_; }
      set {
        adsCount_ = value;
      }
    }

    public override bool Equals(object other) {
      // Routes object equality through the typed overload; a non-profile argument becomes null and
      // so compares unequal.
      return Equals(other as ProfileLocalPB);
    }

    public bool Equals(ProfileLocalPB other) {
      // Null is never equal and the same instance always is; otherwise every one of the 13 fields
      // must match, strings compared by value and floats with !=.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (EquipId != other.EquipId) return false;
      if (CurrentBattleEquipId != other.CurrentBattleEquipId) return false;
      if (MainMissionProgress != other.MainMissionProgress) return false;
      if (Gold != other.Gold) return false;
      if (Diamond != other.Diamond) return false;
      if (Exp != other.Exp) return false;
      if (ATK != other.ATK) return false;
      if (DEF != other.DEF) return false;
      if (HP != other.HP) return false;
      if (DOG != other.DOG) return false;
      if (GoldMax != other.GoldMax) return false;
      if (AdsCount != other.AdsCount) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field, so an all-default profile
      // hashes to 1 and equal profiles hash alike. Example: only Gold 5 set gives 1 ^ 5 = 4, since
      // an int's hash is its value.
      int hash = 1;
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (EquipId.Length != 0) hash ^= EquipId.GetHashCode();
      if (CurrentBattleEquipId.Length != 0) hash ^= CurrentBattleEquipId.GetHashCode();
      if (MainMissionProgress.Length != 0) hash ^= MainMissionProgress.GetHashCode();
      if (Gold != 0) hash ^= Gold.GetHashCode();
      if (Diamond != 0) hash ^= Diamond.GetHashCode();
      if (Exp != 0) hash ^= Exp.GetHashCode();
      if (ATK != 0F) hash ^= ATK.GetHashCode();
      if (DEF != 0F) hash ^= DEF.GetHashCode();
      if (HP != 0F) hash ^= HP.GetHashCode();
      if (DOG != 0F) hash ^= DOG.GetHashCode();
      if (GoldMax != 0) hash ^= GoldMax.GetHashCode();
      if (AdsCount != 0) hash ^= AdsCount.GetHashCode();
      return hash;
    }

    public override string ToString() {
      // Produces a JSON-style diagnostic rendering for logs, not a wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Each raw tag is (field number << 3) | wire type: 10 is field 1 length-delimited, 40 is
      // field 5 varint, 69 is field 8 fixed 32-bit. A field at its default is not written, and a
      // reader then sees it as the default.
      if (Id.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      if (EquipId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(EquipId);
      }
      if (CurrentBattleEquipId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(CurrentBattleEquipId);
      }
      if (MainMissionProgress.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(MainMissionProgress);
      }
      if (Gold != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Gold);
      }
      if (Diamond != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Diamond);
      }
      if (Exp != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Exp);
      }
      if (ATK != 0F) {
        // WriteFloat writes the 4 bytes little-endian after tag 69.
        output.WriteRawTag(69);
        output.WriteFloat(ATK);
      }
      if (DEF != 0F) {
        output.WriteRawTag(77);
        output.WriteFloat(DEF);
      }
      if (HP != 0F) {
        output.WriteRawTag(85);
        output.WriteFloat(HP);
      }
      if (DOG != 0F) {
        output.WriteRawTag(93);
        output.WriteFloat(DOG);
      }
      if (GoldMax != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(GoldMax);
      }
      if (AdsCount != 0) {
        // Tag 104 is field 13 as a varint, still below 128, so it takes one byte.
        output.WriteRawTag(104);
        output.WriteInt32(AdsCount);
      }
    }

    public int CalculateSize() {
      int size = 0;
      // Mirrors WriteTo field for field; every field number is at most 15, so each tag takes 1
      // byte. Example: Id "ab" adds 1 + 1 length + 2 = 4, Gold 300 adds 1 + 2 varint bytes = 3,
      // and each nonzero float adds 1 + 4.
      if (Id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (EquipId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EquipId);
      }
      if (CurrentBattleEquipId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CurrentBattleEquipId);
      }
      if (MainMissionProgress.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MainMissionProgress);
      }
      if (Gold != 0) {
        // ComputeInt32Size counts varint bytes: 1 for 0 to 127, 2 up to 16383, and 10 for any
        // negative value.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Gold);
      }
      if (Diamond != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Diamond);
      }
      if (Exp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Exp);
      }
      if (ATK != 0F) {
        size += 1 + 4;
      }
      if (DEF != 0F) {
        size += 1 + 4;
      }
      if (HP != 0F) {
        size += 1 + 4;
      }
      if (DOG != 0F) {
        size += 1 + 4;
      }
      if (GoldMax != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoldMax);
      }
      if (AdsCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AdsCount);
      }
      return size;
    }

    public void MergeFrom(ProfileLocalPB other) {
      // A null source changes nothing; each non-default field of other overwrites this one while
      // defaults are skipped, so a merge can never reset a field to empty, 0 or false. Example:
      // other.Gold 0 leaves this Gold as it was.
      if (other == null) {
        return;
      }
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.EquipId.Length != 0) {
        EquipId = other.EquipId;
      }
      if (other.CurrentBattleEquipId.Length != 0) {
        CurrentBattleEquipId = other.CurrentBattleEquipId;
      }
      if (other.MainMissionProgress.Length != 0) {
        MainMissionProgress = other.MainMissionProgress;
      }
      if (other.Gold != 0) {
        Gold = other.Gold;
      }
      if (other.Diamond != 0) {
        Diamond = other.Diamond;
      }
      if (other.Exp != 0) {
        Exp = other.Exp;
      }
      if (other.ATK != 0F) {
        ATK = other.ATK;
      }
      if (other.DEF != 0F) {
        DEF = other.DEF;
      }
      if (other.HP != 0F) {
        HP = other.HP;
      }
      if (other.DOG != 0F) {
        DOG = other.DOG;
      }
      if (other.GoldMax != 0) {
        GoldMax = other.GoldMax;
      }
      if (other.AdsCount != 0) {
        AdsCount = other.AdsCount;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop; each case must use the same tag
      // that WriteTo emits.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and not stored, so fields this class lacks are lost if the
            // message is parsed and written again.
            input.SkipLastField();
            break;
          case 10: {
            // A field seen twice keeps the last value, since each case simply assigns.
            Id = input.ReadString();
            break;
          }
          case 18: {
            EquipId = input.ReadString();
            break;
          }
          case 26: {
            CurrentBattleEquipId = input.ReadString();
            break;
          }
          case 34: {
            MainMissionProgress = input.ReadString();
            break;
          }
          case 40: {
            Gold = input.ReadInt32();
            break;
          }
          case 48: {
            Diamond = input.ReadInt32();
            break;
          }
          case 56: {
            Exp = input.ReadInt32();
            break;
          }
          // Float tags end in wire type 5, so 69, 77, 85 and 93 are fields 8 to 11.
          case 69: {
            ATK = input.ReadFloat();
            break;
          }
          case 77: {
            DEF = input.ReadFloat();
            break;
          }
          case 85: {
            HP = input.ReadFloat();
            break;
          }
          case 93: {
            DOG = input.ReadFloat();
            break;
          }
          case 96: {
            GoldMax = input.ReadInt32();
            break;
          }
          case 104: {
            AdsCount = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Stage record with one int field; ClearCount 1 encodes as tag 8 (field 1 &lt;&lt; 3, varint)
  /// then 1, two bytes in all, while 0 encodes as nothing.
  /// </summary>
  public sealed class StageDataLocalPB : pb::IMessage<StageDataLocalPB> {
    private static readonly pb::MessageParser<StageDataLocalPB> _parser = new pb::MessageParser<StageDataLocalPB>(() => new StageDataLocalPB());
    /// <summary>
    /// Same factory pattern as the profile's Parser.
    /// </summary>
    public static pb::MessageParser<StageDataLocalPB> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::LocalProto.LocalReflection.Descriptor.MessageTypes[1]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public StageDataLocalPB() {
    }

    public StageDataLocalPB(StageDataLocalPB other) : this() {
      clearCount_ = other.clearCount_;
    }

    public StageDataLocalPB Clone() {
      return new StageDataLocalPB(this);
    }

    /// <summary>Field number for the "ClearCount" field.</summary>
    public const int ClearCountFieldNumber = 1;
    private int clearCount_;
    public int ClearCount {
      get { return clearCount_; }
      set {
        clearCount_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as StageDataLocalPB);
    }

    public bool Equals(StageDataLocalPB other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ClearCount != other.ClearCount) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // A zero ClearCount leaves the hash at 1, the same as a default instance.
      if (ClearCount != 0) hash ^= ClearCount.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// With ClearCount 0 nothing is written, and the empty result parses back to 0.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ClearCount != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ClearCount);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (ClearCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClearCount);
      }
      return size;
    }

    public void MergeFrom(StageDataLocalPB other) {
      if (other == null) {
        return;
      }
      // Because 0 is skipped, merging cannot clear a nonzero ClearCount.
      if (other.ClearCount != 0) {
        ClearCount = other.ClearCount;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Same loop shape as the profile: stop on 0, assign on tag 8, skip anything else.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ClearCount = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Part equipment record with a string id and two flags; tags 10, 16 and 24 carry fields 1, 2 and
  /// 3, and each true flag costs 1 tag byte plus 1 value byte.
  /// </summary>
  public sealed class PartEquipDataLocalPB : pb::IMessage<PartEquipDataLocalPB> {
    private static readonly pb::MessageParser<PartEquipDataLocalPB> _parser = new pb::MessageParser<PartEquipDataLocalPB>(() => new PartEquipDataLocalPB());
    public static pb::MessageParser<PartEquipDataLocalPB> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::LocalProto.LocalReflection.Descriptor.MessageTypes[2]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PartEquipDataLocalPB() {
    }

    public PartEquipDataLocalPB(PartEquipDataLocalPB other) : this() {
      id_ = other.id_;
      unLock_ = other.unLock_;
      refresh_ = other.refresh_;
    }

    public PartEquipDataLocalPB Clone() {
      return new PartEquipDataLocalPB(this);
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Id starts empty, and its setter rejects null like the profile's.
    /// </summary>
    private string id_ = "";
    public string Id {
      get { return id_; }
      set {
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "UnLock" field.</summary>
    public const int UnLockFieldNumber = 2;
    private bool unLock_;
    public bool UnLock {
      get { return unLock_; }
      set {
        unLock_ = value;
      }
    }

    /// <summary>Field number for the "Refresh" field.</summary>
    public const int RefreshFieldNumber = 3;
    private bool refresh_;
    public bool Refresh {
      get { return refresh_; }
      set {
        refresh_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PartEquipDataLocalPB);
    }

    public bool Equals(PartEquipDataLocalPB other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (UnLock != other.UnLock) return false;
      if (Refresh != other.Refresh) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      // true hashes to 1, so a record with only UnLock true hashes to 1 ^ 1 = 0.
      if (UnLock != false) hash ^= UnLock.GetHashCode();
      if (Refresh != false) hash ^= Refresh.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Id.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      // A false flag is never written, so after parsing it still reads back as false.
      if (UnLock != false) {
        output.WriteRawTag(16);
        output.WriteBool(UnLock);
      }
      if (Refresh != false) {
        output.WriteRawTag(24);
        output.WriteBool(Refresh);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (UnLock != false) {
        // WriteBool writes a one-byte varint, hence 1 + 1.
        size += 1 + 1;
      }
      if (Refresh != false) {
        size += 1 + 1;
      }
      return size;
    }

    public void MergeFrom(PartEquipDataLocalPB other) {
      if (other == null) {
        return;
      }
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.UnLock != false) {
        UnLock = other.UnLock;
      }
      if (other.Refresh != false) {
        Refresh = other.Refresh;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognized tags are dropped, as in the other messages.
            input.SkipLastField();
            break;
          case 10: {
            Id = input.ReadString();
            break;
          }
          case 16: {
            UnLock = input.ReadBool();
            break;
          }
          case 24: {
            Refresh = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
