/// <summary>
/// PROCURANDO (searching) comes first; every other value is a marker, named as its ARToolKit tag
/// and its menu button's tag.
/// </summary>
public enum MarkerStateType
{
    PROCURANDO = 0,
    MARCADOR_1,
    MARCADOR_2,
}
