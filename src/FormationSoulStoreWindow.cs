using System.Collections;

/// <summary>
/// The player's spirits. A pick opens its detail over the list, which redraws the list after a
/// lock change.
/// </summary>
public class FormationSoulStoreWindow : FormationSoulChooseWindow
{
    protected override void begin()
    {
        souls = new ArrayList(StorageManagerment.Instance.formationSouls);
        updateView();
        base.begin();
    }

    protected override void pick(FormationSoul soul)
    {
        UiManager.Instance.openDialogWindow<FormationSoulShowWindow>(win => win.initWindow(soul, this));
    }
}
