/*
 * Plain holder of three double values, with no behaviour of its own.
 */
using System.Data.Common;
using System.Data.SqlClient;

class Triplet
{
    public double First;
    public double Second;
    public double Third;
}
