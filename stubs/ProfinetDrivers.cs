// Stand-in for the firmware's PROFINET IO drivers (device and controller). No PROFINET peer
// exists on this machine: the drivers take their (empty) groups and open, and move no data.
namespace Eclr.Pcos
{
    public class eclriodrv_pnd30
    {
        public void Init(IOGroup[] zInputGroups, IOGroup[] zOutputGroups)
        {
        }

        public void Open()
        {
        }
    }

    public class eclriodrv_pn
    {
        public void Init(IOGroup[] zInputGroups, IOGroup[] zOutputGroups)
        {
        }

        public void Open()
        {
        }
    }
}
