/*
 * Declares a Photon PunBehaviour subclass with no members.
 */
using Photon;

public class KacOyuncuKaldi : PunBehaviour
{
}
