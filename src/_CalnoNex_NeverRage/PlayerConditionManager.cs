using UnityEngine;

namespace _CalnoNex_NeverRage
{
    public class PlayerConditionManager : MonoBehaviour
    {
        PopUpText_Manager popUpTextManager;

        // Start is called before the first frame update
        void Start()
        {
            popUpTextManager = GetComponentInChildren<PopUpText_Manager>();

            // Falling._Script must be set before this Start runs. Falling registers itself in
            // OnEnable.
            Falling._Script.AnnoucedEvent_Fell += HandleDamage;
        }

        // Update is called once per frame
        void Update()
        {
            
        }

        public void HandleDamage()
        {
            // The pop-up and the health bar get the same rounded value. For example, 32.4 damage
            // passes 32 to both.
            popUpTextManager.ShowPopUpText(Mathf.Round(Falling._Script.damage), Color.red);
            LocalPlayerHealthCanvas._Script.TakeDamage(Mathf.Round(Falling._Script.damage));
        }

        //Later add on, some sort of credit will be given out to the generators who killed the spirits
        //And if its an boss they received a special grant
        //This event will get called as a method to deduct health of other players!
        
        //then in another script will ask for confirmation if player did receive damage!
        public void HandleGlobalDamage(float damage)
        {
            popUpTextManager.ShowPopUpText(damage, Color.red);
        }

    }
}
