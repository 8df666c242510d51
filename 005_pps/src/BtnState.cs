/*
 * Four button states, from inactive through mouse-over to pushed.
 */
namespace pps
{
	public enum BtnState 
	{
		Inactive = 0,
		Normal =1,
		MouseOver=2,
		Pushed=3		
	}
}
