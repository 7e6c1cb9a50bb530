using System.Text;

namespace ZaldeTix
{
    public partial class TAdoDbxCommand
    {
        /// <summary>
        /// DBX binds parameters by position at '?' markers (the command builder writes those): a
        /// named marker (":name" or "@name") outside quotes that names one of the command's
        /// parameters becomes '?' in the command text.
        /// </summary>
        internal void ReplaceParameterMarkers()
        {
            if (string.IsNullOrEmpty(FCommandText) || FParameterCollection == null || FParameterCollection.Count == 0)
                return;
            StringBuilder Text = new StringBuilder(FCommandText.Length);
            char Quote = '\0';
            int i = 0;
            while (i < FCommandText.Length)
            {
                char C = FCommandText[i];
                if (Quote != '\0')
                {
                    if (C == Quote)
                        Quote = '\0';
                }
                else if (C == '\'' || C == '"' || C == '`')
                    Quote = C;
                else if ((C == ':' || C == '@') && i + 1 < FCommandText.Length && (char.IsLetter(FCommandText[i + 1]) || FCommandText[i + 1] == '_'))
                {
                    int End = i + 1;
                    while (End < FCommandText.Length && (char.IsLetterOrDigit(FCommandText[End]) || FCommandText[End] == '_'))
                        End++;
                    string Name = FCommandText.Substring(i + 1, End - i - 1);
                    if (FParameterCollection.IndexOf(Name) >= 0 || FParameterCollection.IndexOf(FCommandText.Substring(i, End - i)) >= 0)
                    {
                        Text.Append('?');
                        i = End;
                        continue;
                    }
                }
                Text.Append(C);
                i++;
            }
            FCommandText = Text.ToString();
        }
    }

    public partial class TAdoDbxDataAdapter
    {
        /// <summary>A select command of that text on a connection the caller owns.</summary>
        public TAdoDbxDataAdapter(string selectCommandText, TAdoDbxConnection selectConnection)
            : this(new TAdoDbxCommand { CommandText = selectCommandText, Connection = selectConnection })
        {
        }
    }
}
