/// <summary>
/// The twenty start spots of the driving scene; CustomController puts the truck on one and shows
/// its route.
/// </summary>
public enum PlayerPosition
{
    Position1, Position2, Position3, Position4, Position5, Position6, Position7, Position8, Position9, Position10,
    Position11, Position12, Position13, Position14, Position15, Position16, Position17, Position18, Position19, Position20
}
