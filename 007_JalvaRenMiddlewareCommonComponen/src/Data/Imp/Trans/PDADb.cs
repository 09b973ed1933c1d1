/*
 * BaseDb subclass that overrides EnMapper with the PDA mapping, so every inherited query maps its
 * rows through that mapper.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp.EntityMapping;
using JalvaRen.Middleware.Common.Component.Data.Imp;
using System.Data.SqlClient;

namespace JalvaRen.Middleware.Common.Component.Data.Imp.Trans
{
	/// <summary>
	/// pda客户端专用
	/// </summary>
	public class PDADb : BaseDb
	{
		/// <summary>
		/// 实体映射池
		/// </summary>
		public override EntityMapping EnMapper { get; set; } = EntityMapping.Create(EntityMappingEnum.PDA);
		public PDADb()
		{
			
		}
	}
}
