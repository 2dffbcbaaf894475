namespace ZALRANIX
{
    public class N64Tools
    {
        private memManager manager;

        public N64Tools(memManager m) { manager = m; }

        public byte[] getN64Data(string source, int start, int pages, string name, string code, GameSave save = null, byte[] data = null) { return null; }
        public int readData(string source) { return 0; }
        public void makeEmptyCard(string side) { }
        public byte[] makeDataArrayFromMCSlot(string side) { return null; }
        public void writeToPort(string side, ALRENIA port) { }
        public string N64RegionCode(string code) { return ""; }
        public string N64PublisherCode(string code) { return ""; }
    }
}
