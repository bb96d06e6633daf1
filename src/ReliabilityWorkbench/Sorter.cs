/*
 * Sorts one array of typed keys together with a parallel array of ObjectSlot tags, so that each
 * tag stays with its key. The constructor allocates only the key array that matches the
 * SortCriteria, plus one ObjectSlot per item. Callers fill positions with the SetValue overload of
 * the matching type, then call SortValues or SortRange. They read results back through GetTag and
 * the typed getters. Descending order is made by sorting ascending and then reversing keys and
 * tags together.
 */
using System;

namespace ReliabilityWorkbench
{
    public class Sorter
    {
        public enum SortCriteria { STRING, INT, DOUBLE, BOOL, ALPHANUMERIC };
        public enum SortMethod { ASCENDING, DESCENDING };

        SortCriteria sortCriteria;
        SortMethod sortMethod;
        public int ItemCount;
        public string[] StringValues;
        public int[] IntValues;
        public double[] DoubleValues;
        public bool[] BoolValues;
        /// <summary>
        /// Tags[i] is the tag paired with key i and is reordered with the keys by each sort.
        /// </summary>
        internal ObjectSlot []Tags;
        

        public Sorter(SortCriteria sortCriteria, SortMethod sortMethod, int noInList)
        {
            this.sortCriteria = sortCriteria;
            this.sortMethod = sortMethod;
            this.ItemCount = noInList;
            // Only one key array is created and the others stay null. Calling a SetValue or getter
            // of a different type throws NullReferenceException.
            if (sortCriteria == SortCriteria.STRING || sortCriteria == SortCriteria.ALPHANUMERIC )      StringValues = new string[noInList];
            else if (sortCriteria == SortCriteria.INT)    IntValues = new int[noInList];
            else if (sortCriteria == SortCriteria.DOUBLE) DoubleValues = new double[noInList];
            else if (sortCriteria == SortCriteria.BOOL)  BoolValues = new bool[noInList];

            // SetValue calls CopyFrom on these existing slots instead of storing the passed tag,
            // so every slot must exist first.
            Tags = new ObjectSlot[noInList];
            for (int i = 0; i < noInList; i++) Tags[i] = new ObjectSlot();
        }

        internal void SetValue(int index, ObjectSlot tag, string value)
        {
            StringValues[index] = value;
            Tags[index].CopyFrom(tag);
        }

        internal void SetValue(int index, ObjectSlot tag, int value)
        {
            IntValues[index] = value;
            Tags[index].CopyFrom(tag);
        }

        internal void SetValue(int index, ObjectSlot tag, double value)
        {
            DoubleValues[index] = value;
            Tags[index].CopyFrom(tag);
        }

        internal void SetValue(int index, ObjectSlot tag, bool value)
        {
            BoolValues[index] = value;
            Tags[index].CopyFrom(tag);
        }



        internal void SortValues()
        {
            // Array.Sort with a keys array and an items array reorders Tags in step with the keys.
            // STRING uses the default string comparer, and ALPHANUMERIC uses AlphaNumericCompare.
            // For BOOL, false sorts before true.
            if (sortCriteria == SortCriteria.STRING)            
                Array.Sort(StringValues, Tags);
            else
			if (sortCriteria == SortCriteria.ALPHANUMERIC)
				Array.Sort(StringValues, Tags, new AlphaNumericCompare() );
			else if (sortCriteria == SortCriteria.INT)          
                Array.Sort(IntValues, Tags);
            else if (sortCriteria == SortCriteria.DOUBLE)       
                Array.Sort(DoubleValues, Tags);
            else if (sortCriteria == SortCriteria.BOOL)        
                Array.Sort(BoolValues, Tags);

            // Reversing both arrays keeps each key with its tag. Array.Sort is not stable, so the
            // order of equal keys is not kept in either direction.
            if (sortMethod == SortMethod.DESCENDING)
            {
                Array.Reverse(Tags);
                if (sortCriteria == SortCriteria.STRING || sortCriteria == SortCriteria.ALPHANUMERIC)	Array.Reverse(StringValues);
                else if (sortCriteria == SortCriteria.INT)    Array.Reverse(IntValues);
                else if (sortCriteria == SortCriteria.DOUBLE) Array.Reverse(DoubleValues);
                else if (sortCriteria == SortCriteria.BOOL)  Array.Reverse(BoolValues);
            }
        }

        /// <summary>
        /// Only positions start through start+length-1 are sorted and, if descending, reversed. For
        /// example, start 3 with length 4 covers indices 3 to 6. A range past the array end makes
        /// Array.Sort throw ArgumentException.
        /// </summary>
        internal void SortRange(int start, int length)
        {
            if (sortCriteria == SortCriteria.STRING)            
                Array.Sort(StringValues, Tags, start, length);
            else
			if (sortCriteria == SortCriteria.ALPHANUMERIC)
				Array.Sort(StringValues, Tags, start, length, new AlphaNumericCompare() );
			else
			if (sortCriteria == SortCriteria.INT)               
                Array.Sort(IntValues, Tags, start, length);
            else if (sortCriteria == SortCriteria.DOUBLE)    
                Array.Sort(DoubleValues, Tags, start, length);
            else if (sortCriteria == SortCriteria.BOOL)       
                Array.Sort(BoolValues, Tags, start, length);

            if (sortMethod == SortMethod.DESCENDING)
            {
                Array.Reverse(Tags, start, length);
                if (sortCriteria == SortCriteria.STRING || sortCriteria == SortCriteria.ALPHANUMERIC)   Array.Reverse(StringValues, start, length);
                else if (sortCriteria == SortCriteria.INT)    Array.Reverse(IntValues, start, length);
                else if (sortCriteria == SortCriteria.DOUBLE) Array.Reverse(DoubleValues, start, length);
                else if (sortCriteria == SortCriteria.BOOL)  Array.Reverse(BoolValues, start, length);
            }
        }

        internal ObjectSlot GetTag(int index)
        {
            return Tags[index];
        }

        /// <summary>
        /// Strings are tested with ordinal ==, even for ALPHANUMERIC. So "A7" and "a7", or "007"
        /// and "7", are unequal here although AlphaNumericCompare ranks them equal. For DOUBLE, NaN
        /// never equals NaN. An unknown criteria returns false.
        /// </summary>
        internal bool AreValuesEqual(int first, int second)
        {
            if (sortCriteria == SortCriteria.STRING || sortCriteria == SortCriteria.ALPHANUMERIC)
            {
                if (StringValues[first] == StringValues[second])
                    return true;
                return false;
            }
            if (sortCriteria == SortCriteria.INT)
            {
                if (IntValues[first] == IntValues[second])
                    return true;
                return false;
            }
            if (sortCriteria == SortCriteria.DOUBLE)
            {
                if (DoubleValues[first] == DoubleValues[second])
                    return true;
                return false;
            }
            if (sortCriteria == SortCriteria.BOOL)
            {
                if (BoolValues[first] == BoolValues[second])
                    return true;
                return false;
            }
            return false;
        }

        /// <summary>
        /// These getters read the typed array directly and work only when the criteria allocated
        /// that array.
        /// </summary>
        internal string GetString(int index)
        {
            return StringValues[index];
        }

        internal double GetDouble(int index)
        {
            return DoubleValues[index];
        }

        internal int GetInt(int index)
        {
            return IntValues[index];
        }

        internal bool GetBool(int index)
        {
            return BoolValues[index];
        }
    }
}
