/*
 * Reports whether all four pieces assigned to this card (a GreenTop, YellowTop, BlueBot and
 * RedBot) have their flag set, copying each flag every frame into a field shown in the Inspector.
 */
using UnityEngine;

    public class Card1 : MonoBehaviour
    {
        public GreenTop car1;
        public YellowTop car2;
        public BlueBot  car3;
        public RedBot   car4;
        public bool car11; 
        public bool car22; 
        public bool car33; 
        public bool car44; 
        public static bool flag;
        void Start() 
        {
        }

        void Update() 
        {
            car11 = car1.flag;
            car22 = car2.flag;
            car33 = car3.flag;
            car44 = car4.flag;

            // Static, so GameManager reads it as Card1.flag; if several Card1 instances exist, the
            // last to update decides.
            if(car11 == true && car22 == true && car33 == true && car44 == true)
                flag = true;
            else
                flag = false;
        }
    }
