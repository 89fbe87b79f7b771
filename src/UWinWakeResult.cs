/*
 * Plays an awakening sequence for a unit. The pre-awakening model spins and has its toon materials
 * brightened; it is then replaced by the awakened model, and finally the awakened unit's element
 * icon, name and stars appear and a tap anywhere closes the window. UpdateCont drives the
 * timeline: it starts the spin and the first particle effect at once, then registers delays at 2.7
 * s (swap model and flash), 2.9 s (second particle) and 4 s (third particle, info, close handler).
 * The delays fire in order of time, not in the order they are registered. CreateModel, UpdateRot
 * and SetEffect all share mPet, which CreateModel replaces during the swap.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace com.rg.VeldeTor
{
    public class UWinWakeResult : UWin
    {
        private UMain mRt;
        private RgContainer mBaseCont;
        private RgContainer mParentCont;
        private RgContainer mCont;
        private RgSprite mBg;
        private RDUnit mRDUnit;
        private EPreFightUnit mPet;
        private RgContainer mPetContainer;
        private RgTweenShader mBodyShaderTween;
        private GameObject mModelGo;
        /// <summary>
        /// Accumulated yaw in degrees. With mRotSpeed = 10 it reaches 540 (one and a half turns)
        /// after 54 ticks; the tick after that clamps it and unregisters UpdateRot.
        /// </summary>
        private float mTotalRot;
        private float mRotSpeed = 10f;

        public UWinWakeResult()
        {
        }

        public override void Init(UMain _uMain)
        {
            mRt = _uMain;
            // NGUI's UIPanel.nextUnusedDepth gives a depth above the panels already in use, so
            // this window draws over them.
            SetPanel(false).depth = UIPanel.nextUnusedDepth;
            AddStatic();
            base.Init(_uMain);
        }

        private void AddStatic()
        {
            mCont = RgCreator.CreateContainer(this, "Cont", 0f, 0f, 0, 0f);
            RgTexture tTexture = RgCreator.CreateTexture(mCont, "externalNGUI/Textures/summon_bg_2", "summon_bg_2", 0f, -20f, 1, UIWidget.Pivot.Center);
            tTexture.SetWH(1280, 800);
            mBaseCont = RgCreator.CreateContainer(mCont, "Cont", 0f, 0f, 0, 0f);
            // Full-screen cover over the background. It gets its click handler only in the
            // 4-second step of UpdateCont, so taps made before the result info appears do not
            // close the window.
            mBg = UtilUI.CreateCoverLayer(mCont, 0x000000FF);
            mBg.GetCollider();
        }

        private void UpdateRot()
        {
            // The >= test with a clamp keeps the final angle at exactly 540 even if an increment
            // would pass it.
            if (mTotalRot >= 540f)
            {
                mTotalRot = 540f;
                UnRegisterTimedUpdate(UpdateRot);
            }
            else
            {
                mTotalRot += mRotSpeed;
            }
            // Writes to whichever model mPet holds now. After the 2.7 s swap, CreateModel resets
            // the new model to 0, and the next tick restores the accumulated angle, so the spin
            // carries on.
            mPet.tf.localEulerAngles = new Vector3(0f, mTotalRot, 0f);
        }

        public void UpdateCont(RDUnit _forUnit, RDUnit _backUnit)
        {
            CreateModel(_forUnit);
            // Registered after CreateModel so that mPet exists on the first tick.
            RegisterTimedUpdate(UpdateRot, 0.05f, false);
            GameObject _effobj = Util3D.PlayParticleEffect(mBaseCont.tf, "Effect/Rg/Prefab/juexing_step_1", new Vector3(0f, -180f, 0f), -1f, -1f, true);
            _effobj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            UtilG.SetTreeLayer(_effobj.transform, "Layer_UI");
            // Tweens the first model's _ColorFactor from 0 to 1 over 2 s, alongside the spin.
            SetEffect(0, 1, 2, null);
            Sound.instance.Play("externalSound/Effect/yushouqianghua");
            RegisterDelay(delegate
            {
                GameObject _effobj2 = Util3D.PlayParticleEffect(mBaseCont.tf, "Effect/Rg/Prefab/juexing_step_2", new Vector3(0f, -180f, 0f), -1f, -1f, true);
                _effobj2.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                UtilG.SetTreeLayer(_effobj2.transform, "Layer_UI");
            }, 2.9f);
            // This 2.7 s step runs before the 2.9 s step registered above it. The new model starts
            // at factor 1 and holds it for 0.9 s; the callback then tweens it to 0 over 0.3 s,
            // which ends about 3.9 s after the start.
            RegisterDelay(delegate
            {
                CreateModel(_backUnit);
                SetEffect(1, 1, 0.9f, delegate
                {
                    SetEffect(1, 0, 0.3f, null);
                });
            }, 2.7f);
            RegisterDelay(delegate
            {
                GameObject _effobj2 = Util3D.PlayParticleEffect(mBaseCont.tf, "Effect/Rg/Prefab/juexing_step_3", new Vector3(0f, -220f, 0f), -1f, -1f, true);
                _effobj2.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                UtilG.SetTreeLayer(_effobj2.transform, "Layer_UI");


                // Elements not listed in the switch leave this as string.Empty for the sprite
                // created below.
                string _imgName = string.Empty;

                switch (_backUnit.element)
                {
                    case Cf.ElementEnum.Water:
                        _imgName = "element_water";
                        break;
                    case Cf.ElementEnum.Fire:
                        _imgName = "element_fire";
                        break;
                    case Cf.ElementEnum.Wind:
                        _imgName = "element_wind";
                        break;
                    case Cf.ElementEnum.Light:
                        _imgName = "element_light";
                        break;
                    case Cf.ElementEnum.Dark:
                        _imgName = "element_dark";
                        break;
                    default:
                        break;
                }
                RgSprite _elementSprite = RgCreator.CreateSprite(mCont, "externalNGUI/Atlas/Base/Base", _imgName, -74f, -230f, 4, UIWidget.Pivot.Center, 0f);
                RgLabel _wakeUnitName = RgCreator.CreateText(mCont, _backUnit.name, -38, -230, 5, 25, UIWidget.Pivot.Left, 0, 4209818623);
                _wakeUnitName.SetColor(4278255615);
                // The stars are placed using the name label's width, so a longer name moves them
                // further along.
                UWinTool.GetUnitStar(_backUnit, mCont, (int)_wakeUnitName.Width, -230, 3, 2, 23, false);
                UIEventListener _bgLis = mBg.GetEventLis(false, false, null);
                _bgLis.onClick += CloseWin;
            }, 4f);
        }

        private void CreateModel(RDUnit _unit)
        {
            // mPet is reparented under mParentCont below, so the previous model sits under the
            // container destroyed here before the new one is built.
            mParentCont = UtilG.Destory(mParentCont);
            mRDUnit = _unit;
            mPetContainer = UtilG.Destory(mPetContainer);
            mParentCont = RgCreator.CreateContainer(mBaseCont, "mPet", 0f, -194f, 0, 0f);
            mParentCont.tf.localRotation = Quaternion.Euler(new Vector3(0, -0, 0));
            // Spawned under mBaseCont at the origin, then moved under mParentCont and placed at
            // local z -300 with scale 180 so it shows in front of the UI at the size it needs.
            mPet = EPreFightUnit.Create(Vector3.zero, null, mBaseCont, _unit, true, 0f, 0f, 0f, 1f, true,true,true);
            mPet.SetIdleAnim();
            //设置动画层级为UI，使得可以在前景中展示
            UtilG.SetTreeLayer(mPet.tf, "Layer_UI");
            mPet.tf.parent = mParentCont.tf;
            mPet.tf.localPosition = new Vector3(0f, 10f, -300f);
            mPet.tf.localScale = new Vector3(180f, 180f, 180f);
            mPet.tf.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }

        public void SetEffect(float _from, float _to, float _duration, MDele.MCallback _callback)
        {
            // Collects each distinct material on the current model that uses the Rg/Toon/Base
            // shader; Contains keeps a material shared by two renderers from being added twice.
            // Renderer.materials is Unity's per-renderer instance array, so only this model's
            // materials change.
            List<Material> mats = new List<Material>();
            mModelGo = mPet.go;
            if (mModelGo != null)
            {
                Renderer[] _rendArr = mModelGo.GetComponentsInChildren<Renderer>();
                foreach (Renderer _rendItem in _rendArr)
                {
                    Material[] _matArr = _rendItem.materials;
                    foreach (Material _matItem in _matArr)
                    {
                        if (_matItem.shader.name == "Rg/Toon/Base" && !mats.Contains(_matItem))
                        {
                            mats.Add(_matItem);
                        }
                    }
                }
            }
            // Setting the colour and the start value first makes the tween start from _from, not
            // from whatever the last effect left behind.
            foreach(Material mat in mats){
                mat.SetColor("_Color", Color.white);
                mat.SetFloat("_ColorFactor", _from);
            }
            // The previous shader tween is destroyed so that two tweens never drive _ColorFactor
            // at once, for example the swap flash overlapping the end of the first 2 s fade.
            Destroy(mBodyShaderTween);
            mBodyShaderTween = RgTweenShader.Begin(mPet.go, _duration, mats, "_ColorFactor", _to, UITweener.Style.Once);
            mBodyShaderTween.tweenGroup = 1;
            // Added as one-shot; a null _callback simply ends the chain, as in the final 1-to-0
            // step.
            EventDelegate.Add(mBodyShaderTween.onFinished, delegate
            {
                if (_callback != null)
                {
                    _callback();
                }
            }, true);
        }

        public override void CloseWin(GameObject _go)
        {
            // UMain drops this window and refreshes the pet window before the base class runs its
            // own close.
            mRt.RemoveWinWakeResult();
            mRt.UpdateWinPet();
            base.CloseWin(_go);
        }
    }
}
