/*
 * Attaches a category identifier string to a class, repeatable and inherited by subclasses, and
 * compares two instances by that string alone.
 */
namespace PelcoDsAdapter
{
    [System.AttributeUsage(System.AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class ComImplementedCategoryAttribute : System.Attribute, System.IEquatable<ComImplementedCategoryAttribute>
    {

        string guidValue;
        public ComImplementedCategoryAttribute(string guid)
        {
            Guid = guid;
        }

        /// <summary>
        /// No format check is made, so any text, including null, is stored as given.
        /// </summary>
        public string Guid
        {
            get
            {
                return guidValue;
            }
            set
            {
                guidValue = value;
            }
        }

        public bool Equals(ComImplementedCategoryAttribute other)
        {
            if (other == null) return false;
            else return Guid == other.Guid;
        }
    }
}
