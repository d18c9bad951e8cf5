/// <summary>
/// Grenade types, in the order of the grenade list (props.xml) and of GameResR.weapons 12..14.
/// </summary>
public enum Grenade
{
	NormalGrenade = 0,
	ShockGrenade = 1,
	BiomedicalGrenade = 2,
}
