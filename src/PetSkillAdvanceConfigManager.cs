/*
 * Loads the "petSkillAdvance" config when constructed and looks up cost rows by sid. Instance
 * fetches the object SingleManager holds under the class name.
 */
using UnityEngine;

/// <summary>
/// 宠物天赋技能GodLike进阶管理
/// </summary>
public class PetSkillAdvanceConfigManager : SampleConfigManager
{
    public PetSkillAdvanceConfigManager()
    {
        readConfig("petSkillAdvance");
    }

    public static PetSkillAdvanceConfigManager Instance
    {
        get
        {
            return SingleManager.Instance.getObj("PetSkillAdvanceConfigManager") as PetSkillAdvanceConfigManager;
        }
    }

    /// <summary>
    /// The advance window calls this with the old skill's sid, so rows are keyed by the skill being
    /// advanced.
    /// </summary>
    public PetSkillAdvanCostSample getPetSkillAdvanCostSampleBySid(int sid)
    {
        return getSampleBySid<PetSkillAdvanCostSample>(sid);
    }
}
