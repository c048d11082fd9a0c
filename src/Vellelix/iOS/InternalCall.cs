/*
 * Declares an internal delegate type taking no arguments and returning int.
 */
namespace Vellelix.iOS
{
	internal delegate int internalCall();
}
