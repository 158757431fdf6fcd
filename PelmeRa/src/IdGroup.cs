/*
 * Gathers integer ids through the nested editor, then copies them once, without duplicates, into
 * the group for membership tests and enumeration; later editor changes don't reach a built group.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelmeRa
{
    public class IdGroup
    {
        public class IdGroupEd
        {
            private List<int> ids = new List<int>();

            public void Add(int id)
            {
                ids.Add(id);
            }

            public void AddRange(int first, int last)
            {
                // Both ends are inclusive: (3, 5) adds 3, 4, 5; (5, 4) adds nothing, and a last
                // further below first makes Enumerable.Range throw.
                ids.AddRange(Enumerable.Range(first, last - first + 1));
            }

            public List<int> GetAll()
            {
                return ids.Distinct().ToList();
            }
        }

        private readonly List<int> ids;

        public IdGroup(Action<IdGroupEd> fill)
        {
            var ed = new IdGroupEd();
            fill(ed);
            ids = ed.GetAll();
        }

        public IdGroup(IdGroupEd ed)
        {
            ids = ed.GetAll();
        }

        public bool Contains(int id)
        {
            return ids.Contains(id);
        }

        public IEnumerable<int> GetAll()
        {
            return ids;
        }
    }
}
