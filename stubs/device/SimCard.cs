// Stand-in for the tracking device's SIM card (no part of the program): the state behind the SIM
// commands of the simulated device.
using System;

namespace DeviceSimulator
{
    /// <summary>
    /// The SIM: status as "sim_lks" reports it (1 ready, 2 PIN needed, 3 PUK needed, 4 locked: PUK
    /// used up, 5 not inserted), PIN and PUK with their tries left, and the PIN request at start
    /// ("sim_cls"). Each answer is the line sent after the echo; "ERROR" when refused.
    /// </summary>
    class SimCard
    {
        int status;
        string pin;
        readonly string puk, iccid;
        int pinTries = 3, pukTries = 10;
        bool pinRequest;

        public SimCard(string state, string pin, string puk, string iccid)
        {
            status = Array.IndexOf(new[] { "ready", "pin", "puk", "locked", "none" }, state) + 1;
            if (status == 0)
                throw new ArgumentException("--sim " + state);
            pinRequest = status == 2 || status == 3;
            this.pin = pin;
            this.puk = puk;
            this.iccid = iccid;
        }

        public void Boot()
        {
            if (status == 1 && pinRequest)
                status = 2;
        }

        public string Answer(string cmd, string args)
        {
            var a = args.Split(',');
            switch (cmd)
            {
                case "sim_lks":
                    return "sim_lks: " + status;
                case "sim_id":
                    return status == 5 ? "ERROR" : "sim_id: " + iccid;
                case "sim_cr":
                    return "sim_cr: " + pinTries + ", " + pukTries;
                case "sim_ep":
                    if (status != 2)
                        return "ERROR";
                    if (a[0] == pin)
                    {
                        status = 1;
                        pinTries = 3;
                        return "sim_ep: 1";
                    }
                    if (--pinTries == 0)
                        status = 3;
                    return "ERROR";
                case "sim_eu":
                    if (status != 3 || a.Length != 2)
                        return "ERROR";
                    if (a[0] == puk)
                    {
                        pin = a[1];
                        status = 1;
                        pinTries = 3;
                        pukTries = 10;
                        return "sim_eu: 1";
                    }
                    if (--pukTries == 0)
                        status = 4;
                    return "ERROR";
                case "sim_cp":
                    if (status != 1 || a.Length != 2 || a[0] != pin)
                        return "ERROR";
                    pin = a[1];
                    return "sim_cp: 1";
                case "sim_cls":
                    // Mode 2 asks whether the PIN request is on; 0 and 1 turn it off and on.
                    if (a[0] == "2")
                        return "sim_cls: " + (pinRequest ? 1 : 0);
                    if (status != 1 || a.Length != 2 || a[1] != pin || a[0] != "0" && a[0] != "1")
                        return "ERROR";
                    pinRequest = a[0] == "1";
                    return "sim_cls: " + a[0];
            }
            return "ERROR";
        }
    }
}
