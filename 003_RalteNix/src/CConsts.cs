/*
 * Groups an enum naming the luminaire file data formats, from Eulumdat through ROLF.
 */
namespace RalteNix
{
public class CConsts {
   public CConsts() {}

   public enum EFileDataType {Eulumdat, IES, Itable, LTLI, Phillum, TM14, ROLF};
}
}
