// Stand-in for the firmware's PROFINET record blocks WRREC and RDREC. Only their __Init is called
// (by AsynCom_PN_2, which has no body): no record is ever sent.
namespace RenbeTo
{
    public struct WRREC
    {
        public void __Init()
        {
        }
    }

    public struct RDREC
    {
        public void __Init()
        {
        }
    }
}
