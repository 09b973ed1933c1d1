/*
 * Binds the MsSqlDb base to the PDA entity mapping, so its data access uses that mapping.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp.EntityMapping;

namespace JalvaRen.Middleware.Common.Component.Data.Imp
{
    class PDADb : MsSqlDb
    {
        public override EntityMapping EnMapper { get; set; } = EntityMapping.Create(EntityMappingEnum.PDA);

    }
}
