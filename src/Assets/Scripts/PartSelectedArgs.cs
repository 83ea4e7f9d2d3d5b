/*
 * Event data carrying the chosen Part, which can be replaced after construction.
 */
using System;
using UnityEngine;

namespace Assets.Scripts
{
    public class PartSelectedArgs : EventArgs
    {
        public PartSelectedArgs(Part part)
        {
            Part = part;
        }

        public Part Part { get; set; }
    }
}
