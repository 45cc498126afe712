/*
 * Exposes a character's stats and identity as read-only properties, most of which log an error
 * through Debugx and return a placeholder such as -1, "-1", null or a fixed enum value. ID, Name
 * and Description read from the attached monsterData, and NormalAttackId and SkillId return their
 * cached arrays when monsterData is set. Speed_Forward and Model_Name return a real value only
 * after their setter has stored an override.
 */
using System;
using ZendaRa.StrategyGameKit;
using ZendaRa;


[System.Serializable]
public class CharacterData
{
    public MonsterData monsterData;

    /// <summary>
    /// Reading before any assignment logs an error and gives -1; once set, the override is returned
    /// from then on because nothing in the class clears the flag.
    /// </summary>
    public float Speed_Forward
    {
        
        get
        {
            if (speed_Forward_Override_Flag)
                return speed_Forward_Override;

            Debugx.LogError("Speed_Forward returns -1, But it might be a wrong data");
            return -1; }
        set 
        {
            speed_Forward_Override = value;
            speed_Forward_Override_Flag = true;
        }
    }

    /// <summary>
    /// Like the other getters below that have no backing field, this logs and returns -1 on every
    /// read, so callers must treat -1 as no data.
    /// </summary>
    public float Speed_Back
    {
        get
        {
            Debugx.LogError("Speed_Back returns -1, But it might be a wrong data");
            return -1;
        }
    }

    public float AttackValue
    {
        get
        {
            Debugx.LogError("AttackValue returns -1, But it might be a wrong data");
            return -1;
        }
    }

    public float DefenceValue
    {
        get
        {
            Debugx.LogError("DefenceValue returns -1, But it might be a wrong data");
            return -1;
        }
    }

    public float HpValue
    {
        get
        {
            Debugx.LogError("HpValue returns -1, But it might be a wrong data");
            return -1;
        }
    }

    /// <summary>
    /// Falls back to the string "-1" rather than null when no monsterData is attached, so a missing
    /// record still yields a non-empty id.
    /// </summary>
    public string ID
    {
        get
        {
            if (monsterData != null)
                return monsterData.Id;
            
            ZendaRa.Debugx.LogError("ID returns -1, But it might be a wrong data");
            return "-1"; 
        }
    }

    public string Name
    {
        get
        {
            if (monsterData != null)
                return monsterData.name;
            ZendaRa.Debugx.LogError("Name returns -1, But it might be a wrong data"); 
            return "-1";
        }
    }

    public string Description
    {
        get
        {
            if(monsterData!=null)
                return monsterData.describe;
            ZendaRa.Debugx.LogError("Description returns -1, But it might be a wrong data"); 
            return "-1";

        }
    }

    public float BornGap
    {
        get
        {
            Debugx.LogError("BornGap returns -1, But it might be a wrong data");
            return -1;
        }
    }

    public float WarningDistance
    {
        get
        {
            Debugx.LogError("WarningDistance returns -1, But it might be a wrong data");
            return -1;
        }
    }

    /// <summary>
    /// The Ground default cannot be told apart from a real ground character by its value alone;
    /// only the logged error shows it.
    /// </summary>
    public CharacterType SelfType
    {
        get
        {
            Debugx.LogError("SelfType returns CharacterType.Ground, but it might be a wrong data");
            return CharacterType.Ground;
        }
    }

    public float Speed_Warning
    {
        get
        {
            Debugx.LogError("Speed_Warning returns -1, But it might be a wrong data");
            return -1;
        }
    }

    public string Warning_Anim
    {
        get
        {
            Debugx.LogError("Warning_Anim returns -1, But it might be a wrong data");
            return "-1";
        }
    }

    /// <summary>
    /// Unlike the numeric getters this returns null, so a caller that indexes the array gets an
    /// exception instead of a sentinel.
    /// </summary>
    public float[] Attack_Distance
    {
        get
        {
            Debugx.LogError("Attack_Distance returns null");
            return null;
        }
    }

    /// <summary>
    /// Same override pattern as Speed_Forward: the setter stores the name and raises the flag, and
    /// the getter returns "-1" until that happens.
    /// </summary>
    public string Model_Name
    {
        get 
        {
            if (model_Name_Override_Flag)
                return model_Name_Override;
            Debugx.LogError("Model_Name returns -1, But it might be a wrong data");
            return "-1"; 
        }
        set 
        {
            model_Name_Override = value;
            model_Name_Override_Flag = true;
        }
    }


    /// <summary>
    /// Each override pairs a value with a flag, so a stored 0 or empty name is still distinguished
    /// from one that was never set.
    /// </summary>
    float speed_Forward_Override;
    bool speed_Forward_Override_Flag;

    string model_Name_Override;
    bool model_Name_Override_Flag;

    string[] normalAttackId_Cache;
    string[] skillId_Cache;

    /// <summary>
    /// The cached array is returned by reference, so a caller that edits its elements changes what
    /// later reads see.
    /// </summary>
    public string[] NormalAttackId
    {
        get 
        {
            if (monsterData != null)
                return normalAttackId_Cache;
            Debugx.LogError("NormalAttackId returns null, But it might be a wrong data");
            return null; 
        }
    }

    public string[] SkillId
    {
        get 
        {
            if (monsterData != null)
                return skillId_Cache;
            Debugx.LogError("SkillId returns null, But it might be a wrong data");
            return null; 
        }
    }

    public string DeathSE
    {
        get
        {
            Debugx.LogError("DeathSE returns -1, But it might be a wrong data");
            return "-1";
        }
    }

    public string DeathTone
    {
        get
        {
            Debugx.LogError("DeathTone returns -1, But it might be a wrong data");
            return "-1";
        }
    }

    /// <summary>
    /// PureAnimation is a fixed default, logged as possibly wrong on every read.
    /// </summary>
    public DeathType DeathType
    {
        get
        {
            Debugx.LogError("DeathType returns DeathType.PureAnimation, but it might be a wrong data");
            return DeathType.PureAnimation;
        }
    }



    public float Mass
    {
        get 
        {
            Debugx.LogError("Mass returns -1, But it might be a wrong data");
            return -1;
        }
    }

    public string AIID
    {
        get
        {
            Debugx.LogError("AIID returns -1, But it might be a wrong data");
            return "-1";
        }
    }
}
