/*
 * Shows a pet's name, its level out of its max level, and one line for each talent skill. init
 * must run before begin, which fills the text and unlocks the UI.
 */
using UnityEngine;

/// <summary>
/// A pet's attributes: name, level and talent skills.
/// </summary>
public class PetAttrWindow : WindowBase
{
    public UILabel content;

    private Pet pet;

    public void init(Pet pet)
    {
        this.pet = pet;
    }

    protected override void begin()
    {
        base.begin();
        updateContent();
        MaskWindow.UnlockUI();
    }

    public void updateContent()
    {
        // The text is rebuilt from scratch, so calling updateContent again replaces the old lines
        // instead of adding to them.
        content.text = pet.getName() + " Lv." + pet.getLevel() + "/" + pet.getMaxLevel();
        foreach (Skill skill in pet.getTalentSkills())
        {
            content.text += "\n" + skill.getName() + " Lv." + skill.getLevel();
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
