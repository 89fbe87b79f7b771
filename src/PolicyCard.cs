/*
 * Wraps a PolicyCardUser component for one PolicyCenter and forwards card and energy calls to it.
 * Create attaches that component to the center's GameObject straight away, so the center's
 * campEnum and go must already be set; Dispose destroys the component again.
 */
using UnityEngine;


namespace com.rg.VeldeTor
{
    public class PolicyCard
    {
        private PolicyCenter mPolicyCenter;
        public PolicyCardUser policyCardUser;

        private PolicyCard()
        {
        }

        /// <summary>
        /// The constructor is private, so Create is the only way to build one, and it always runs
        /// Init before returning.
        /// </summary>
        public static PolicyCard Create(PolicyCenter _policyCenter)
        {
            var ret = new PolicyCard();
            ret.mPolicyCenter = _policyCenter;
 
            ret.Init();
            return ret;
        }

        /// <summary>
        /// Both handled camps attach the same component and pass it the center. For a camp other
        /// than We or Enemy nothing is attached and policyCardUser stays null, so the forwarding
        /// methods below need one of these two camps.
        /// </summary>
        private void Init()
        {
            switch (mPolicyCenter.campEnum)
            {
                case DCamp.CampEnum.We:
                    policyCardUser = mPolicyCenter.go.AddComponent<PolicyCardUser>();
                    policyCardUser.Init(mPolicyCenter);
                    break;
                case DCamp.CampEnum.Enemy:
                    switch (Dt.inst.mapOrCity)
                    {
                        case Cf.MapOrCityEnum.Map:
                        case Cf.MapOrCityEnum.City:
                        case Cf.MapOrCityEnum.PVC:
                            policyCardUser = mPolicyCenter.go.AddComponent<PolicyCardUser>();
                            policyCardUser.Init(mPolicyCenter);
                            break;
                        default:
                            policyCardUser = mPolicyCenter.go.AddComponent<PolicyCardUser>();
                            policyCardUser.Init(mPolicyCenter);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// GameObject.Destroy removes only the component, not the GameObject, and Unity carries it
        /// out at the end of the frame.
        /// </summary>
        public void Dispose()
        {
            if (policyCardUser != null)
            {
                GameObject.Destroy(policyCardUser);
            }
        }

        public void InitCard()
        {
            policyCardUser.InitCard();
        }

        public void SendCardFromLib()
        {
            policyCardUser.SendCardFromLib();
        }

        public void UpdateLockedBySameUnit(Unit _unit, Atk _attack)
        {
            policyCardUser.UpdateLockedBySameUnit(_unit, _attack);
        }

        public void UpdatePowerOffset(int _offset)
        {
            policyCardUser.UpdatePowerOffset(_offset);
        }

        public void UpdatePowerLimited(int _offset)
        {
            policyCardUser.UpdatePowerLimited(_offset);
        }

        public void UpdatePowerSpeed(float _rateOffset)
        {
            // Callers pass a percentage: 20 becomes 0.2, which is added to the growth multiplier.
            policyCardUser.UpdatePowerSpeed(_rateOffset / 100f);
        }
    }
}
