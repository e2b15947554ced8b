using UnityEngine;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Zone one's tutorial progress flags, shared through ZoneOneManager.Zone1DataBase.
    /// </summary>
    [CreateAssetMenu(menuName = "Zone1DataBaseTemplate", fileName = "Template/Zone1DataBaseTemplate")]
    public class Zone1DataBase_Template : ScriptableObject
    {
        //Movement tutorial
        public bool Intro_Movement_Tutorial_Started;
        public bool Intro_Movement_Tutorial_Complete;
        public bool Intro_MouseMovement_Tutorial_Complete;

        //Angel chat
        public bool Angel_Deva_Chat_Triggered;
        public bool Angel_Deva_Chat_Started;
        public bool Angel_Deva_Chat_Complete;

        //Jumping tutorial
        public bool JumpingTutorial_Triggered;
        public bool JumpingTutorial_Started;
        public bool JumpingTutorial_Complete;

        //Collectables
        public bool Zone1_GateKey_Collection_Complete;

        //Guardian at the altar
        public bool Alter_Greeting_Started;
        public bool Alter_IntroduceSelf_Complete;
        public bool Alter_GiveFetchQuest_Complete;

        //Fall damage tutorial
        public bool Player_Damage_Tutorial_Started;
        public bool Player_Damage_Tutorial_Complete;
    }
}
