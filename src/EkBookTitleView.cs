using System.Collections.Generic;

public partial class EkBookTitleView {
/// <summary>
/// Shared by all instances; null until assigned elsewhere, so check before lookup.
/// </summary>
private static Dictionary<string, int> stringSwitchMap1;

private static Dictionary<string, int> stringSwitchMap2;

public EkBookTitleView() {
}

}
