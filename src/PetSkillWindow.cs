/*
 * Shows the pet's talent skills when the window begins, one per slot and each with its level; init
 * must give the pet before then.
 */
using UnityEngine;

/// <summary>
/// A pet's talent (天赋, "heaven-given") skills, the ones that an advance replaces.
/// </summary>
public class PetSkillWindow : WindowBase
{
    public PetShowSkillItem[] skills;

    private Pet pet;

    public void init(Pet pet)
    {
        this.pet = pet;
    }

    protected override void begin()
    {
        base.begin();
        updateHeavenSkills();
        MaskWindow.UnlockUI();
    }

    public void updateHeavenSkills()
    {
        Skill[] talents = pet.getTalentSkills();
        for (int i = 0; i < skills.Length; i++)
        {
            // Slots past the last talent get null and show empty; talents past the last slot go
            // unshown.
            skills[i].init(i < talents.Length ? talents[i] : null, true);
        }
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        if (gameObj.name == "close")
        {
            finishWindow();
        }
    }
}
