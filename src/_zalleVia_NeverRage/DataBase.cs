namespace _zalleVia_NeverRage
{
    public struct GlobalPlayerDataBase
    {
        public string NAME;
        public string ID;
    }
    /// <summary>
    /// Both methods return void, so any result must go out another way.
    /// </summary>
    public interface DataEmitter_Interface
    {
        void Get_GlobalPlayer_Identity(GlobalPlayer thisGlobalPlayer);
        void Get_Ai_Identity(AiEntity ai);
    }
    public interface EmittedDataReceiver_Interface
    {
        void Receive_GlobalPlayerData(GlobalPlayer globalPlayer);
    }
}
namespace _CalnoNex_NeverRage{
	/// <summary>
	/// Sign and clamping of amount are left to implementers.
	/// </summary>
	public interface IDamagable{
		void TakeDamage(float amount);
	}
	/// <summary>
	/// Marks a character the player can look at; Player_ViewRayCaster looks for it on what its ray hits.
	/// </summary>
	public interface Ai_Interface{
	}
}
