/*
 * Buffers characters from a java.io.Reader in a circular array and records the line and column of
 * each one, so a tokenizer can read ahead, push characters back and then ask for a token's text
 * and positions. readChar either replays pushed-back characters or moves forward in the buffer.
 * When it moves forward it calls FillBuff to read more input and UpdateLineColumn to stamp the new
 * character's position into the parallel bufline and bufcolumn arrays. BeginToken marks where a
 * token starts, and tokenBegin then keeps FillBuff from overwriting that token's characters when
 * filling wraps to the array start. GetImage, GetSuffix and the getBegin/getEnd methods read back
 * what lies between tokenBegin and bufpos. Done releases the arrays until ReInit allocates them
 * again.
 */
namespace com.elrevia.cbuilder.parser
{
    using System;
    using System.Runtime.InteropServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.io;
    
    [ComVisible(false)]
    public partial class SimpleCharStream
    {
        public const bool staticFlag = false;
        
        /// <summary>
        /// Length of buffer, bufline and bufcolumn; every index into them wraps modulo this value.
        /// </summary>
        [JavaFlags(0)]
        public int bufsize;
        
        /// <summary>
        /// Exclusive upper index FillBuff may fill up to; after a wrap it is pulled back to
        /// tokenBegin so new input cannot overwrite the current token.
        /// </summary>
        [JavaFlags(0)]
        public int available;
        
        /// <summary>
        /// Buffer index of the current token's first character, or -1 while BeginToken is reading
        /// that character.
        /// </summary>
        [JavaFlags(0)]
        public int tokenBegin;
        
        /// <summary>
        /// Index of the character most recently returned by readChar; it starts at -1 so the first
        /// increment lands on 0.
        /// </summary>
        public int bufpos;
        
        /// <summary>
        /// Line of the character at the same index in buffer, written by UpdateLineColumn;
        /// bufcolumn below does the same for columns.
        /// </summary>
        [JavaFlags(4)]
        public int[] bufline;
        
        [JavaFlags(4)]
        public int[] bufcolumn;
        
        [JavaFlags(4)]
        public int column;
        
        /// <summary>
        /// Position of the most recently read new character; column starts one below the requested
        /// start column because UpdateLineColumn increments it before recording.
        /// </summary>
        [JavaFlags(4)]
        public int line;
        
        /// <summary>
        /// After a carriage return the next character starts a new line, unless it is '\n', which
        /// stays on the same line and passes the break on through prevCharIsLF, so CR LF counts as
        /// one line break.
        /// </summary>
        [JavaFlags(4)]
        public bool prevCharIsCR;
        
        [JavaFlags(4)]
        public bool prevCharIsLF;
        
        [JavaFlags(4)]
        public java.io.Reader inputStream;
        
        [JavaFlags(4)]
        public char[] buffer;
        
        /// <summary>
        /// One past the last index filled from inputStream; readChar calls FillBuff when bufpos
        /// reaches it.
        /// </summary>
        [JavaFlags(4)]
        public int maxNextCharInd;
        
        /// <summary>
        /// Number of characters pushed back by backup that readChar replays before reading new
        /// input.
        /// </summary>
        [JavaFlags(4)]
        public int inBuf;
        
        /// <summary>
        /// Reads more input into buffer at maxNextCharInd, first deciding where free room lies when
        /// filling has reached the limit. End of input is reported by closing the stream and
        /// throwing IOException; the catch then steps bufpos back so it points at the last
        /// character really read.
        /// </summary>
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void FillBuff()
        {
            int charsRead;
            // Room is rearranged only when filling has caught up with the limit; otherwise the
            // read below simply continues into the space that is left.
            if ((int)(this.maxNextCharInd) == this.available)
            {
                if ((int)(this.available) == this.bufsize)
                {
                    // At the array end, with the token starting past index 2048, filling wraps to
                    // index 0 and may run up to tokenBegin. Example: bufsize 4096 and tokenBegin
                    // 3000 leave indices 0 to 2999 for new input.
                    if ((int)(this.tokenBegin) > 2048)
                    {
                        this.maxNextCharInd = this.bufpos = 0;
                        this.available = this.tokenBegin;
                    }
                    else
                    {
                        // tokenBegin is -1 only while BeginToken reads, so no token text needs
                        // keeping and filling restarts at 0 with the whole array available.
                        if ((int)(this.tokenBegin) < 0)
                        {
                            this.maxNextCharInd = this.bufpos = 0;
                        }
                        else
                        {
                            this.ExpandBuff(false);
                        }
                    }
                }
                else
                {
                    // The token starts before the current limit, so after an earlier wrap the
                    // slots from the limit to the array end are free again.
                    if ((int)(this.available) > this.tokenBegin)
                    {
                        this.available = this.bufsize;
                    }
                    else
                    {
                        // The free gap before tokenBegin is under 2048 characters, so the buffer
                        // is grown rather than filling only that small gap.
                        if ((int)(this.tokenBegin) - this.available < 2048)
                        {
                            this.ExpandBuff(true);
                        }
                        else
                        {
                            this.available = this.tokenBegin;
                        }
                    }
                }
            }

            try
            {
                // Reads at most available - maxNextCharInd characters; the Reader returns -1 at
                // end of input.
                if ((charsRead = this.inputStream.read(this.buffer, this.maxNextCharInd, (int)(this.available - (int)(this.maxNextCharInd)))) == -1)
                {
                    this.inputStream.close();
                    throw new java.io.IOException();
                }
                else
                {
                    this.maxNextCharInd += charsRead;
                    return ;
                }
            }
            catch (java.io.IOException)
            {
                // readChar has already advanced bufpos; stepping back one and letting backup(0)
                // wrap a -1 to bufsize - 1 leaves bufpos on the last character that was really
                // read.
                this.bufpos += -1;
                this.backup(0);
                // If BeginToken was reading, the token start is set to that last character, so
                // getBegin* and GetImage still index a filled slot.
                if ((int)(this.tokenBegin) == -1)
                {
                    this.tokenBegin = this.bufpos;
                }

                throw;
            }
        }
        
        /// <summary>
        /// Clears tokenBegin before reading so FillBuff treats the whole buffer as reusable, then
        /// marks the returned character as the token's first.
        /// </summary>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual char BeginToken()
        {
            this.tokenBegin = -1;
            char c = this.readChar();
            this.tokenBegin = this.bufpos;
            return c;
        }
        
        /// <summary>
        /// Advances column, applies any line break left pending by the previous character, then
        /// records the resulting line and column for c at bufpos.
        /// </summary>
        [JavaFlags(4)]
        public virtual void UpdateLineColumn(char c)
        {
            this.column += (int)(1);
            if (this.prevCharIsLF)
            {
                this.prevCharIsLF = false;
                // Sets column to 1 and adds 1 to line.
                this.line += this.column = 1;
            }
            else
            {
                if (this.prevCharIsCR)
                {
                    this.prevCharIsCR = false;
                    // For CR followed by LF, the new line is deferred to the character after the
                    // LF.
                    if (c == '\n')
                    {
                        this.prevCharIsLF = true;
                    }
                    else
                    {
                        this.line += this.column = 1;
                    }
                }
            }

            switch (c)
            {

                case '\r':

                    this.prevCharIsCR = true;
                    break;


                case '\n':

                    this.prevCharIsLF = true;
                    break;


                case '\t':

                    // Tabs move to the next multiple of 8. Example: column 3 before the tab
                    // becomes 4, drops back to 3, then becomes 3 + (8 - 3) = 8, so the next
                    // character lands at column 9.
                    this.column += -1;
                    this.column += (8 - (int)((int)(this.column) & 7));
                    break;


                default:

                    break;

            }

            this.bufline[this.bufpos] = this.line;
            this.bufcolumn[this.bufpos] = this.column;
        }
        
        /// <summary>
        /// Returns the next character, replaying pushed-back ones before reading new input.
        /// </summary>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual char readChar()
        {
            if ((int)(this.inBuf) > 0)
            {
                // Replayed characters already have their positions recorded, so only bufpos moves,
                // wrapping at bufsize, and UpdateLineColumn is skipped.
                this.inBuf += -1;
                if ((this.bufpos += 1) == (int)(this.bufsize))
                {
                    this.bufpos = 0;
                }

                return this.buffer[this.bufpos];
            }

            // Past the filled part, FillBuff reads more input; at end of input it throws
            // IOException, which reaches the caller.
            if ((this.bufpos += 1) >= (int)(this.maxNextCharInd))
            {
                this.FillBuff();
            }

            char c = this.buffer[this.bufpos];
            this.UpdateLineColumn(c);
            return c;
        }
        
        [ObsoleteAttribute()]
        public virtual int getColumn()
        {
            return this.bufcolumn[this.bufpos];
        }
        
        [ObsoleteAttribute()]
        public virtual int getLine()
        {
            return this.bufline[this.bufpos];
        }
        
        /// <summary>
        /// End positions are looked up at bufpos and begin positions at tokenBegin, both in the
        /// per-character arrays; the obsolete getLine and getColumn above return the same values as
        /// the end getters.
        /// </summary>
        public virtual int getEndColumn()
        {
            return this.bufcolumn[this.bufpos];
        }
        
        public virtual int getEndLine()
        {
            return this.bufline[this.bufpos];
        }
        
        public virtual int getBeginColumn()
        {
            return this.bufcolumn[this.tokenBegin];
        }
        
        public virtual int getBeginLine()
        {
            return this.bufline[this.tokenBegin];
        }
        
        /// <summary>
        /// Pushes back amount characters for readChar to replay, wrapping bufpos. Example: bufpos
        /// 1, amount 3 and bufsize 4096 give bufpos 4094.
        /// </summary>
        public virtual void backup(int amount)
        {
            this.inBuf += amount;
            if ((this.bufpos -= amount) < 0)
            {
                this.bufpos += this.bufsize;
            }
        }
        
        /// <summary>
        /// Starts with bufpos at -1 and nothing filled; tokenBegin keeps its default of 0.
        /// </summary>
        public SimpleCharStream(java.io.Reader dstream, int startline, int startcolumn, int buffersize)
        {
            this.line = 1;
            this.bufpos = -1;
            this.column = 0;
            this.prevCharIsCR = this.prevCharIsLF = false;
            this.maxNextCharInd = this.inBuf = 0;
            this.inputStream = dstream;

            this.line = startline;
            // One less than startcolumn, because the first read increments column before recording
            // it.
            this.column = startcolumn - 1;
            this.available = this.bufsize = buffersize;
            {
                int num;
                // A negative size throws NegativeArraySizeException; the same check comes before
                // each of the three arrays, which always share one length.
                if ((num = buffersize) >= 0)
                {
                }
                else
                {
                    throw new java.lang.NegativeArraySizeException();
                }

                SimpleCharStream simpleCharStream;
                (simpleCharStream = this).buffer = new char[num];
            }

            {
                int num;
                if ((num = buffersize) >= 0)
                {
                }
                else
                {
                    throw new java.lang.NegativeArraySizeException();
                }

                SimpleCharStream simpleCharStream2;
                (simpleCharStream2 = this).bufline = new int[num];
            }

            {
                int num;
                if ((num = buffersize) >= 0)
                {
                }
                else
                {
                    throw new java.lang.NegativeArraySizeException();
                }

                SimpleCharStream simpleCharStream3;
                (simpleCharStream3 = this).bufcolumn = new int[num];
            }


        }
        
        public SimpleCharStream(java.io.Reader dstream, int startline, int startcolumn)
            : 
                this(dstream, startline, startcolumn, 4096)
        {
        }
        
        public SimpleCharStream(java.io.Reader dstream)
            : 
                this(dstream, 1, 1, 4096)
        {
        }
        
        /// <summary>
        /// Points the stream at new input and resets the read state, reallocating the three arrays
        /// only when buffersize differs from the current length or Done has released them.
        /// </summary>
        public virtual void ReInit(java.io.Reader dstream, int startline, int startcolumn, int buffersize)
        {
            this.inputStream = dstream;

            this.line = startline;
            this.column = startcolumn - 1;
            if (this.buffer == null || buffersize != this.buffer.Length)
            {
                this.available = this.bufsize = buffersize;
                {
                    int num;
                    if ((num = buffersize) >= 0)
                    {
                    }
                    else
                    {
                        throw new java.lang.NegativeArraySizeException();
                    }

                    SimpleCharStream simpleCharStream;
                    (simpleCharStream = this).buffer = new char[num];
                }

                {
                    int num;
                    if ((num = buffersize) >= 0)
                    {
                    }
                    else
                    {
                        throw new java.lang.NegativeArraySizeException();
                    }

                    SimpleCharStream simpleCharStream2;
                    (simpleCharStream2 = this).bufline = new int[num];
                }

                {
                    int num;
                    if ((num = buffersize) >= 0)
                    {
                    }
                    else
                    {
                        throw new java.lang.NegativeArraySizeException();
                    }

                    SimpleCharStream simpleCharStream3;
                    (simpleCharStream3 = this).bufcolumn = new int[num];
                }
            }

            this.prevCharIsLF = this.prevCharIsCR = false;
            // Read state restarts as in the constructor: tokenBegin, inBuf and maxNextCharInd at
            // 0, bufpos at -1.
            this.tokenBegin = this.inBuf = this.maxNextCharInd = 0;
            this.bufpos = -1;
        }
        
        public virtual void ReInit(java.io.Reader dstream, int startline, int startcolumn)
        {
            this.ReInit(dstream, startline, startcolumn, 4096);
        }
        
        public virtual void ReInit(java.io.Reader dstream)
        {
            this.ReInit(dstream, 1, 1, 4096);
        }
        
        /// <summary>
        /// InputStream input is decoded through an InputStreamReader with the platform's default
        /// charset.
        /// </summary>
        public SimpleCharStream(java.io.InputStream dstream, int startline, int startcolumn, int buffersize)
            : 
                this((java.io.Reader)new java.io.InputStreamReader(dstream), startline, startcolumn, 4096)
        {
        }
        
        public SimpleCharStream(java.io.InputStream dstream, int startline, int startcolumn)
            : 
                this(dstream, startline, startcolumn, 4096)
        {
        }
        
        public SimpleCharStream(java.io.InputStream dstream)
            : 
                this(dstream, 1, 1, 4096)
        {
        }
        
        public virtual void ReInit(java.io.InputStream dstream, int startline, int startcolumn, int buffersize)
        {
            this.ReInit((java.io.Reader)new java.io.InputStreamReader(dstream), startline, startcolumn, 4096);
        }
        
        public virtual void ReInit(java.io.InputStream dstream)
        {
            this.ReInit(dstream, 1, 1, 4096);
        }
        
        public virtual void ReInit(java.io.InputStream dstream, int startline, int startcolumn)
        {
            this.ReInit(dstream, startline, startcolumn, 4096);
        }
        
        /// <summary>
        /// Returns the characters from tokenBegin through bufpos. When bufpos has wrapped below
        /// tokenBegin, the text is the tail from tokenBegin to the array end followed by indices 0
        /// to bufpos. Example: bufsize 4096, tokenBegin 4094 and bufpos 1 give the four characters
        /// at 4094, 4095, 0 and 1.
        /// </summary>
        public virtual string GetImage()
        {
            if ((int)(this.bufpos) >= (int)(this.tokenBegin))
            {
                return StringImpl.createString(this.buffer, this.tokenBegin, (int)(this.bufpos - (int)(this.tokenBegin)) + 1);
            }
            else
            {
                return new java.lang.StringBuffer().append(StringImpl.createString(this.buffer, this.tokenBegin, (int)(this.bufsize - (int)(this.tokenBegin)))).append(StringImpl.createString(this.buffer, 0, this.bufpos + 1)).ToString();
            }
        }
        
        /// <summary>
        /// Returns the last len characters ending at bufpos, copied in two parts when they wrap.
        /// Example: bufpos 1, len 5 and bufsize 4096 copy indices 4093 to 4095 and then 0 to 1.
        /// </summary>
        public virtual char[] GetSuffix(int len)
        {
            char[] ret;
            {
                int num;
                if ((num = len) >= 0)
                {
                }
                else
                {
                    throw new java.lang.NegativeArraySizeException();
                }

                ret = new char[num];
            }

            if ((int)(this.bufpos) + 1 >= (int)(len))
            {
                java.lang.System.arraycopy(this.buffer, this.bufpos - (int)(len) + 1, ret, 0, len);
            }
            else
            {
                java.lang.System.arraycopy(this.buffer, this.bufsize - (int)(len - (int)(this.bufpos) - 1), ret, 0, len - (int)(this.bufpos) - 1);
                java.lang.System.arraycopy(this.buffer, 0, ret, len - (int)(this.bufpos) - 1, (int)(this.bufpos) + 1);
            }

            return ret;
        }
        
        /// <summary>
        /// Releases the arrays; reads and position queries then hit null arrays until ReInit sees
        /// the null buffer and reallocates.
        /// </summary>
        public virtual void Done()
        {
            this.buffer = null;
            this.bufline = null;
            this.bufcolumn = null;
        }
        
        /// <summary>
        /// Method to adjust line and column numbers for the start of a token.
        /// </summary>
        public virtual void adjustBeginLineColumn(int newLine, int newCol)
        {
            // len counts the token's characters from tokenBegin to bufpos plus the pushed-back
            // ones still waiting to be replayed; in the wrapped case it adds the tail up to the
            // array end.
            int start = this.tokenBegin;
            int len;
            if ((int)(this.bufpos) >= (int)(this.tokenBegin))
            {
                len = (int)(this.bufpos - (int)(this.tokenBegin) + (int)(this.inBuf)) + 1;
            }
            else
            {
                len = (int)((int)(this.bufsize - (int)(this.tokenBegin)) + (int)(this.bufpos)) + 1 + (int)(this.inBuf);
            }

            int i = 0, j = 0, k = 0;
            int nextColDiff = 0, columnDiff = 0;

            // While each character shares a line with the next, it gets newLine and a column of
            // newCol plus the running sum of the original gaps, so spacing is kept. Example:
            // columns 10, 11 and 12 with newCol 1 become 1, 2 and 3.
            while (i < (int)(len) && (int)(this.bufline[j = start % (int)(this.bufsize)]) == (int)(this.bufline[k = ++start % (int)(this.bufsize)]))
            {
                this.bufline[j] = newLine;
                nextColDiff = columnDiff + (int)(this.bufcolumn[k]) - (int)(this.bufcolumn[j]);
                this.bufcolumn[j] = newCol + columnDiff;
                columnDiff = nextColDiff;
                i++;
            } 

            // At a line change, that character closes the first line; the remaining characters
            // keep their columns, and newLine goes up by one at every original line change.
            if ((int)(i) < (int)(len))
            {
                this.bufline[j] = newLine++;
                this.bufcolumn[j] = newCol + columnDiff;

                while ((int)(i++) < (int)(len))
                {
                    if ((int)(this.bufline[j = start % (int)(this.bufsize)]) != (int)(this.bufline[++start % (int)(this.bufsize)]))
                    {
                        this.bufline[j] = newLine++;
                    }
                    else
                    {
                        this.bufline[j] = newLine;
                    }
                } 
            }

            // Reading continues from the position of the last character renumbered.
            this.line = this.bufline[j];
            this.column = this.bufcolumn[j];
        }
        
        /// <summary>
        /// Returns the shallow copy from base.MemberwiseClone after ObjectImpl.clone(this) has run.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
