/// <summary>
/// The pet's artifact, an equip drawn as an equip slot draws it.
/// </summary>
public class ArtifactIconShowItem : PetEquipItem
{
    public WindowBase fatherWindow;

    public void setFatherWindow(WindowBase win)
    {
        fatherWindow = win;
    }

    public void showRankPetUI(Equip artifact)
    {
        updateEquip(artifact);
    }
}
