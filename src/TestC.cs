/*
 * MyBox's ConditionalField shows B in the inspector only while T is checked.
 */
using UnityEngine;
using MyBox;
using DG.Tweening;

    public class TestC : MonoBehaviour
    {
        public bool T;
        [ConditionalField("T")] public float B;
        public bool Edit = false;

        void Start()
        {
            
        }

        void Update()
        {

            
        }
    }
