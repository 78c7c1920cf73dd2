// Stand-in for CnControls, a touch-joystick package of which the script names only the namespace:
// the namespace alone, without any of the package's joysticks or buttons.
namespace CnControls
{
}
