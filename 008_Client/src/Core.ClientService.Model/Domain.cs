/*
 * Serializable recursive node: its Domains list nests further Domain objects and so forms a tree.
 */
using System;
using System.Collections.Generic;

namespace Core.ClientService.Model
{
    [Serializable]
    public class Domain
    {
        public int Id { get; set; }

        public string Content { get; set; }

        public int Depth { get; set; }

        public List<Domain> Domains { get; set; }
    }
}
