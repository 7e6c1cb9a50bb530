namespace com.elrevia.cbuilder.parser
{
    public partial class SimpleCharStream
    {
        /// <summary>
        /// Grows the buffers by 2048 so the open token survives. With wrapAround the token runs
        /// from tokenBegin to the end of the array and on from index 0 up to bufpos; both pieces
        /// are moved to the front in order. The token then starts at 0.
        /// </summary>
        public virtual void ExpandBuff(bool wrapAround)
        {
            char[] newbuffer = new char[bufsize + 2048];
            int[] newbufline = new int[bufsize + 2048];
            int[] newbufcolumn = new int[bufsize + 2048];
            System.Array.Copy(buffer, tokenBegin, newbuffer, 0, bufsize - tokenBegin);
            System.Array.Copy(bufline, tokenBegin, newbufline, 0, bufsize - tokenBegin);
            System.Array.Copy(bufcolumn, tokenBegin, newbufcolumn, 0, bufsize - tokenBegin);
            if (wrapAround)
            {
                System.Array.Copy(buffer, 0, newbuffer, bufsize - tokenBegin, bufpos);
                System.Array.Copy(bufline, 0, newbufline, bufsize - tokenBegin, bufpos);
                System.Array.Copy(bufcolumn, 0, newbufcolumn, bufsize - tokenBegin, bufpos);
                maxNextCharInd = (bufpos += (bufsize - tokenBegin));
            }
            else
            {
                maxNextCharInd = (bufpos -= tokenBegin);
            }
            buffer = newbuffer;
            bufline = newbufline;
            bufcolumn = newbufcolumn;
            bufsize += 2048;
            available = bufsize;
            tokenBegin = 0;
        }
    }
}
