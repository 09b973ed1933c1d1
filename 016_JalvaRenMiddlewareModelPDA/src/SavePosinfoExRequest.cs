namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 保存机号信息请求对象
    /// </summary>
    public class SavePosinfoExRequest
    {
        /// <summary>
        /// 保存机号对象
        /// </summary>
        public posinfo posinfo { get; set; }

        /// <summary>
        /// 保存增值果开关对表
        /// </summary>
        public SaveZzgOpenInfoRequest ZzgFhOpen { get; set; }
    }
}
