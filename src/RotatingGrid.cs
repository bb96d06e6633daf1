/*
 * Holds a square matrix and a vector of the same length, and shifts them cyclically in place. Rows
 * move up together with their vector entries, while columns shift right and leave the vector
 * alone.
 */
using System.Windows.Forms;

internal class RotatingGrid
{
    public int Size;

    public double[,] Matrix;

    public double[] Vector;

    public RotatingGrid(int size)
    {
        this.Size = size;
        this.Matrix = new double[this.Size, this.Size];
        this.Vector = new double[this.Size];
    }

    public void RotateRowsUp()
    {
        // The first row and vector entry are saved before being overwritten. For example, with
        // Size 3, rows r0,r1,r2 become r1,r2,r0.
        double[] array = new double[this.Size];
        for (int i = 0; i < this.Size; i++)
        {
            array[i] = this.Matrix[0, i];
        }
        double num = this.Vector[0];
        for (int j = 0; j < this.Size - 1; j++)
        {
            for (int k = 0; k < this.Size; k++)
            {
                this.Matrix[j, k] = this.Matrix[j + 1, k];
            }
            this.Vector[j] = this.Vector[j + 1];
        }
        for (int l = 0; l < this.Size; l++)
        {
            this.Matrix[this.Size - 1, l] = array[l];
        }
        this.Vector[this.Size - 1] = num;
    }

    public void RotateColumnsRight()
    {
        double[] array = new double[this.Size];
        for (int i = 0; i < this.Size; i++)
        {
            array[i] = this.Matrix[i, this.Size - 1];
        }
        // Going from right to left copies each column before its source is overwritten.
        for (int j = this.Size - 1; j > 0; j--)
        {
            for (int k = 0; k < this.Size; k++)
            {
                this.Matrix[k, j] = this.Matrix[k, j - 1];
            }
        }
        for (int l = 0; l < this.Size; l++)
        {
            this.Matrix[l, 0] = array[l];
        }
    }
}
