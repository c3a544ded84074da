/// <summary>
/// Pet view kinds with the values 0 to 3 in declaration order, from GrowthView through
/// IllustrationView.
/// </summary>
public enum PetViewType
{
    GrowthView,
    AppearanceView,
    SkillView,
    IllustrationView
}
