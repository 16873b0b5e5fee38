// Replacement for the two ProGrids enums that src/ProGrids/pg_Extensions.cs uses.
namespace ProGrids
{
    public enum Axis { X, Y, Z, NegX, NegY, NegZ }

    public enum SnapUnit { Meter, Centimeter, Millimeter, Inch, Foot, Yard, Parsec }
}
