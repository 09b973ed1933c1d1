/*
 * Holds a single RowVersion value as a string, not a byte array.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class MaxRowVersion
    {
        public String RowVersion { get; set; }
    }
}
