/*
 * Base parameter group that contains and lists no ids; its virtual members let a subclass supply
 * real ones.
 */
namespace FMConfiguration
{
    public class ParamGroup
    {
        public virtual bool Contains(int id)
        {
            return false;
        }
        public virtual int[] AllIds
        {
            get
            {
                return new int[] { };
            }
        }
    }
}
