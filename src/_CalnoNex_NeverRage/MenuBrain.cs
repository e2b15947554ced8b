using UnityEngine;
using UnityEngine.UI;//Needs to access ui elements
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace _CalnoNex_NeverRage
{
    public class MenuBrain : MonoBehaviour
    {
        //Singleton Instance
        public static MenuBrain _Script;
        /// <summary> Menu And AudioMixer Script For Changing Scense  
        /// Make Sure You Have A Menu Game Object and A Menu Container Before Attaching This Script
        /// Remeber: Any Game Event/Change In State Before You Attach This Script ,Function Will Go 1 Frame Before MenuBrain Script Is Active 
        ///Works With: OnEnable
        /// </summary>
        /// 
        ///------------Load Game Settings--|
        ///
        public Slider[] volumeSliders;
        /// <summary>
        /// Indexed in parallel with ScreenWidth, so both arrays need the same length and order.
        /// </summary>
        public Toggle[] resolutionToggles;
        public int[] ScreenWidth;
        private int activeScreenResIndex;
        private float aspectRatio;
        //------------End Game Settings Loading-----------------------------------|
        public GameObject GameSettingsMenu_Object;

        public GameObject inventory_Object;

        public GameObject healthCanvas_Object;

        public GameObject skillAbilityPower_Object;

        public GameObject skillFeat_Object;

        public GameObject actionBarCanvas_Object;

        /// <summary>
        /// Nothing in this class reads or writes this field.
        /// </summary>
        bool EcapeButtion_PressCount;

        /// <summary>
        /// True while the cursor is locked. ShowMouseCursor acts only when it is true, which keeps
        /// repeated show calls from doing extra work.
        /// </summary>
        bool lockMouseCursor;


        //Guarantees On Enable and Singleton Instantiation happens before start();
        void OnEnable()
        {
            if (_Script == null)
            {
                //Instanciate this script
                _Script = this;
            }
            else if (_Script != this)
            {
                //Try to insure that their is only one of this class for singleton functionality instead of multiple scripts
                Destroy(this);
            }
            // Starts in the locked state so the first ShowMouseCursor call takes effect.
            lockMouseCursor = true;

            ///Menu GameObject And Script initiation//

            if (GameSettingsMenu_Object == null)
            {
                print("A GameMenuContainer is Missing-Drag and Drop it On The Game Menu Object in the Inspector");
            }
            else
            {
                GameSettingsMenu_Object.SetActive(false);
            }

        }//End of On-Enable And Singleton;

        // Start is called before the first frame update
        void Start()
        {
            // Update is turned off at scene start, so the key handling runs only after something
            // else sets enabled back to true.
            this.enabled = false;//Turn off This Update Funciton On Game Scene Start;
            HideMouseCurser();
        } //End of Start() method;

        // Update is called once per frame for Escape Bottion Menu Handler
        void Update()
        {



            //-----------------------------------------------------|ESCAPE KEY MENU|-------------------------------------------------------------
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Runs the settings toggle before closing the other menus. That way a press made
                // while inventory is open closes it without opening settings.
                RunSettingMenu_HandlerLogic();//Logic Functions Controlling Flow 
                //Disable All Menu When Escape Is Pressed
                DiableAllMenu_OnEscape();
            }
            //-----------------------------------------------------|ESCAPE KEY MENU|-------------------------------------------------------------

            if (Input.GetKeyDown(KeyCode.I))
            {
                Inventory_Menu();//I Button For Inventory Menu;
            }

            if (Input.GetKeyDown(KeyCode.P))
            {
                Power_Menu();//P Button For Power Menu;
            }



        }//End of Update Method

        public void Quit_Application()
        {
            Application.Quit();
        }//End of quit_Aplication;

        //Menu Buttons "Main Menu Functionality"

        //These Overlapping Logic Method controls is a Heavy Reliance On The (Escape Key) Button because
        ///the Escape Key Activation Settings is the Main Point of Access For All Game Setting, Thats how A Menu In Game happen
        ///-------------------------OVERLAPPING-METHODS------------------|CONTROLLER LOGIC| 
        void RunSettingMenu_HandlerLogic()
        {
            //Check if event camera is poiting at UI:*Can Opt Point IsOver Game Object  For Specific Function if Player Is Hovering Over Item Slot

            if (!EventSystem.current.IsPointerOverGameObject() && !inventory_Object.activeInHierarchy && !skillFeat_Object.activeInHierarchy && !skillAbilityPower_Object.activeInHierarchy)
            {
                // Opens or closes settings only when the pointer is not over UI and no other menu
                // is open.
                Settings_Menu();
            }
            else if (EventSystem.current.IsPointerOverGameObject() && GameSettingsMenu_Object.activeInHierarchy && !inventory_Object.activeInHierarchy && !skillFeat_Object.activeInHierarchy && !skillAbilityPower_Object.activeInHierarchy)
            {
                // When the pointer is over UI and settings is open, Escape closes the menu and
                // locks the cursor again.
                HideMouseCurser();
                GameSettingsMenu_Object.SetActive(false);
            }
        }

        public void Settings_Menu()
        {
            //Check if There Is A Object Attach
            if (GameSettingsMenu_Object != null)
            {
                //Toggle On And Off
                if (GameSettingsMenu_Object.activeInHierarchy == false)//if Menu is not active,turn it on
                {
                    //Disable All Menu Items When Enabling A Menu For Subling Controll And Overlapping Methods
                    inventory_Object.SetActive(false);
                    // Opening one menu closes the others so panels never overlap.
                    skillAbilityPower_Object.SetActive(false);
                    skillFeat_Object.SetActive(false);
                    //Let Mouse curser Appear/Unlock
                    GameSettingsMenu_Object.SetActive(true);
                    ShowMouseCursor();
                }
                else//when active turn menu off, move mouse in bound when menu active;
                {
                    GameSettingsMenu_Object.SetActive(false);
                    HideMouseCurser();
                }

            }//If object not null
        }//End of Method

        public void GameGuides_Menu()
        {

        }

        public void Guide_Menu()
        {

        }

        public void ContactSupport()
        {

        }

        public void Controls_Menu()
        {

        }




        public void UiEditor_Menu()
        {

        }






        void DiableAllMenu_OnEscape()
        {
            // Closing an open panel locks the cursor again, as its own button does.
            if (inventory_Object.activeInHierarchy || skillFeat_Object.activeInHierarchy || skillAbilityPower_Object.activeInHierarchy)
            {
                HideMouseCurser();
            }
            inventory_Object.SetActive(false);
            skillFeat_Object.SetActive(false);
            skillAbilityPower_Object.SetActive(false);
        }//End of method
        //These Menu change overlapping menu and hides UI and this method addresses that;
        public void Inventory_Menu()
        {
            //////-----------Check if Inventory Slot is Not Empty---//////
            if (inventory_Object != null)
            {
                // Inventory, Power and Feat each toggle their own panel. Opening one closes the
                // rest and shows the cursor, and closing it locks the cursor again.
                if (inventory_Object.activeInHierarchy == false)
                {
                    //Disable All Menu Items When Enabling A Menu For Subling Controll And Overlapping Methods
                    GameSettingsMenu_Object.SetActive(false);
                    skillFeat_Object.SetActive(false);
                    skillAbilityPower_Object.SetActive(false);
                    ShowMouseCursor();
                    inventory_Object.SetActive(true);
                }
                else
                {
                    HideMouseCurser();
                    inventory_Object.SetActive(false);
                }
            }
            //-------End Of If-Inventory Slot-is-Not-Empty--------//
        }//End of Inventory Menu;



        public void Power_Menu()
        {
            //////-----------Check if Power Slot is Not Empty---//////
            if (skillAbilityPower_Object != null)
            {
                if (skillAbilityPower_Object.activeInHierarchy == false)
                {
                    //Disable All Menu Items When Enabling A Menu For Subling Controll And Overlapping Methods
                    GameSettingsMenu_Object.SetActive(false);
                    skillFeat_Object.SetActive(false);
                    inventory_Object.SetActive(false);
                    ShowMouseCursor();
                    skillAbilityPower_Object.SetActive(true);
                }
                else
                {
                    HideMouseCurser();
                    skillAbilityPower_Object.SetActive(false);
                }
            }
            //-------End Of If-Power Slot-is-Not-Empty--------//
        }//End of Power_Menu;


        public void Feat_Menu()
        {
            //////-----------Check if Feat Slot is Not Empty---//////
            if (skillFeat_Object != null)
            {
                if (skillFeat_Object.activeInHierarchy == false)
                {
                    //Disable All Menu Items When Enabling A Menu For Subling Controll And Overlapping Methods
                    GameSettingsMenu_Object.SetActive(false);
                    inventory_Object.SetActive(false);
                    skillAbilityPower_Object.SetActive(false);
                    ShowMouseCursor();
                    skillFeat_Object.SetActive(true);
                }
                else
                {
                    HideMouseCurser();
                    skillFeat_Object.SetActive(false);
                }
            }
            //-------End Of If-Feat Slot-is-Not-Empty--------//
        }//End of Method



        //-----------------------------------------------------|Show And Hide MouseCursor|-------------------------------------------------------------

        public void ShowMouseCursor()
        {
            // Does nothing when the cursor is already unlocked, so calling it twice is harmless.
            if (lockMouseCursor)
            {
                lockMouseCursor = false;
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            }
        }//End of ShowMouse();
        /// <summary>
        /// Always locks and hides the cursor, whatever the current state is.
        /// </summary>
        public void HideMouseCurser()
        {
            lockMouseCursor = true;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;

        }//End of HideMouseCursor();

        //-----------------------------------------------------|End OF MouseCursor|-------------------------------------------------------------

        //-----------------------------------------------------|Volume Resolution|-------------------------------------------------------------
        public void SetScreenResolution(int i)
        {
            // Acts only for the toggle being turned on. Unity calls this again for the toggle
            // turning off, and that call is skipped.
            if (resolutionToggles[i].isOn)
            {
                activeScreenResIndex = i;
                // The height comes from the width at 16:9. For example, a width of 1920 gives a
                // height of 1080 windowed.
                aspectRatio = 16 / 9f;
                // i must be a valid index into both resolutionToggles and ScreenWidth.
                Screen.SetResolution(ScreenWidth[i], (int)(ScreenWidth[i] / aspectRatio), false);
            }
        }
        public void SetFullscreen(bool isFullscreen)
        {
            // Resolution toggles are locked while fullscreen is on so the size cannot change
            // underneath it.
            for (int i = 0; i < resolutionToggles.Length; i++)
            {
                resolutionToggles[i].interactable = !isFullscreen;
            }
            if (isFullscreen)
            {
                Resolution[] allResolutions = Screen.resolutions;
                // Uses the last entry of Screen.resolutions, which Unity lists from lowest to
                // highest. The list must not be empty.
                Resolution maxResolution = allResolutions[allResolutions.Length - 1];
                Screen.SetResolution(maxResolution.width, maxResolution.height, true);

            }
            else
            {
                // Going back to windowed reapplies the last chosen toggle. Index 0 is used if none
                // was picked.
                SetScreenResolution(activeScreenResIndex);
            }

        }
        public void SetMasterVolume(float value)
        {

        }
        public void SetMusicVolume(float value)
        {

        }
        //-----------------------------------------------------|Volume Resolution|-------------------------------------------------------------
    }//End of MenuBrain Class
}//End of NameSpace
