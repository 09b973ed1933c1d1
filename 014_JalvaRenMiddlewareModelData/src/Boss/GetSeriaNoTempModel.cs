/*
 * Wraps a single Guid property stored as a string rather than a System.Guid.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class GetSeriaNoTempModel
    {
        public string Guid { get; set; }
    }
}
