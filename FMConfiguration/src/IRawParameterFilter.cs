/*
 * Maps one raw parameter collection to a filtered one.
 */
namespace FMConfiguration
{
    public interface IRawParameterFilter
    {
        RawParameterCollection Filter(RawParameterCollection src);
    }
}
