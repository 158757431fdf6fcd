/*
 * Holds a list of sensor readings; the list is null until assigned.
 */
using System.Collections.Generic;

namespace FMConfiguration
{
    public class TSensors
    {
        public List<TSensor> sList { get; set; }
    }
}
