    /// <summary>
    /// Holds a width, height and name, each stored by the constructor as given.
    /// </summary>
    class Tile
    {
        public int Width, Height;
        public string Name;


        public Tile(int width, int height, string name)
        {
            Width = width;
            Height = height;
            Name = name;
        }

    
    }
