/// <summary>
/// Pet states with explicit values that skip a number: Stand is 1, Walk 3, Feed 4, In 5 and Die 6,
/// so 2 is unused.
/// </summary>
public enum PetState
{
    Stand = 1,
    Walk = 3,
    Feed = 4,
    In = 5,
    Die = 6
}
