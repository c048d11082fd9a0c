/*
 * Declares option enumerations for line brightness, end caps, joins, line type and visibility.
 */
namespace Vectrosity
{
	public enum Brightness
	{
		Fog,
		None
	}

	public enum EndCap
	{
		Front,
		Both,
		Mirror,
		Back,
		None
	}

	public enum Joins
	{
		Fill,
		Weld,
		None
	}

	public enum LineType
	{
		Continuous,
		Discrete
	}

	public enum Visibility
	{
		Dynamic,
		Static,
		Always,
		None
	}
}
