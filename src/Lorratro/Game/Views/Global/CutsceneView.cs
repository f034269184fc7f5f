/*
 * Caches the Animator, AudioSource and subtitle Text components in Awake, so captions can be
 * turned off together and cutscene audio played. The end of the cutscene is passed to listeners
 * through cutsceneEndedSignal.
 */
namespace Lorratro.Game.Views.Global
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using strange.extensions.mediation.impl;
    using strange.extensions.signal.impl;

    public class CutsceneView : View
    {
        public List<GameObject> Subtitles;

        internal Signal cutsceneEndedSignal = new Signal();
        Animator _anim;
        AudioSource _cutsceneAudio;
        List<Text> _captionTextList;

        private void Awake()
        {
            _anim = GetComponent<Animator>();
            _cutsceneAudio = GetComponent<AudioSource>();
            GetCaptionTextList();
        }

        internal void init()
        {

        }

        /// <summary>
        /// Subtitle objects without a Text component are skipped, so the caption list can be
        /// shorter than Subtitles.
        /// </summary>
        private void GetCaptionTextList()
        {
            _captionTextList = new List<Text>();

            foreach (GameObject captionTextGameObject in Subtitles)
            {
                Text textComp = captionTextGameObject.GetComponent<Text>();

                if (textComp != null)
                {
                    _captionTextList.Add(textComp);
                }
            }
        }

        internal void StartCutscene()
        {

        }

        internal void DisableCaptions()
        {
            foreach (Text captionText in _captionTextList)
            {
                captionText.enabled = false;
            }
        }

        void StartAudio()
        {
            // Does nothing when the object has no AudioSource, since GetComponent left the field
            // null.
            if (_cutsceneAudio != null)
            {
                _cutsceneAudio.Play();
            }
        }

        /// <summary>
        /// Runs every listener added to cutsceneEndedSignal.
        /// </summary>
        public void OnCutsceneEnded()
        {
            cutsceneEndedSignal.Dispatch();
        }
    }
}
