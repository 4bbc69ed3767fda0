namespace QuaveLix.Wireshark
{
    /// <summary>
    /// A protocol of the Wireshark fields file: a "P" line of tshark -G fields3
    /// (P, descriptive name, abbreviation).
    /// </summary>
    public class WiresharkProtocol : WiresharkField
    {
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
        #endregion

        #region Public Methods
        public override bool TryParse(string s)
        {
            string[] split = s.Split( '\t' );

            if (split.Length < 3 || split[0] != "P")
                return false;

            _name = split[1];
            _abbreviation = split[2];
            return true;
        }
        #endregion
    }
}
