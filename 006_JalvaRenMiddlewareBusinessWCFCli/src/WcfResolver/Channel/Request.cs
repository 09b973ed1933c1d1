/*
 * Read-only fragment of a split message. Content is its text and Index is its zero-based slot,
 * which ServerThread uses to restore the order.
 */
namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver.Channel
{
    public class Request
    {

        private string content;
        private int index;

        public Request(string Content, int Index)
        {
            this.content = Content;
            this.index = Index;
        }

        public string Content
        {
            get { return content; }
        }

        public int Index
        {
            get { return index; }
        }
    }
}
