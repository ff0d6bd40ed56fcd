/*
 * A plain record of public fields carrying one row of data, with no behaviour.
 */
namespace Valvobex.data
{
    class DBDataVO
    {
        public int id;
        public string com;
        public string sn;
        public int sensorType;
        public int subType;
        public string data;
        public string time;
        public bool isOk;
    }
}
