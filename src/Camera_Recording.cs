/*
 * Finds the object named "Controller_Link" in Start and keeps its transform. None of the recording
 * fields declared here are read or written by this class's methods.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Camera_Recording : MonoBehaviour
{
    public Camera_Recording()
    {
    }

    public virtual void Start()
    {
        artoo_controller = GameObject.Find("Controller_Link").transform;
    }

    public virtual void Main()
    {
    }

    public Transform artoo_controller;

    public Transform Rec_Cam;

    public Transform Rec_Rec;

    public Transform Rec_Text;

    bool button_Click_once;

    public bool Record_video;

    float Rec_Time_S;

    float Rec_Time;

    string Minutes_T;

    string Seconds_T;

    string Hours_T;

    string Frames_T;

    public Transform camera_selected;
}
