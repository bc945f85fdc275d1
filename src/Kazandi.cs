using UnityEngine;
// Oyun Sonunda Kazanan Mıyız Diye ölçtüğümüz ve Photon Cloudda Survaval Time Değerini Oyun Sonunda menuye göndermek için Static variable kullanılmıştır 
public static class Kazandi
{

    /// <summary>
    /// Static fields outlive scene loads, and nothing here resets them.
    /// </summary>
    public static bool kazandi;

    public static string survivalTime = System.String.Empty;





}
