namespace QuaveLix.Wireshark
{
    /// <summary>
    /// A header field of the Wireshark fields file: an "F" line of tshark -G fields3
    /// (F, descriptive name, abbreviation, type, parent protocol, blurb, base, bitmask).
    /// </summary>
    public class WiresharkHeaderField : WiresharkField
    {
        #region Private Data Members
        private string _type = "";
        private string _field_description = "";
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public override string Abbreviation
        {
            get { return _abbreviation; }
            set { _abbreviation = value; }
        }
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public string FieldDescription
        {
            get { return _field_description; }
            set { _field_description = value; }
        }
        #endregion

        #region Public Methods
        public override bool TryParse(string s)
        {
            string[] split = s.Split( '\t' );

            if (split.Length < 6 || split[0] != "F")
                return false;

            _name = split[1];
            _abbreviation = split[2];
            _type = split[3];
            _field_description = split[5];
            return true;
        }
        #endregion
    }
}
