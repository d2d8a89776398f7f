// Stand-in for the ad service (not rebuilt): an interstitial is only printed.
using System;

public class AdmobControl
{
    static AdmobControl s_instance;
    public static AdmobControl Instance { get { return s_instance ?? (s_instance = new AdmobControl()); } }

    public void showInterstitial() { Console.WriteLine("[ad] interstitial shows"); }
}
