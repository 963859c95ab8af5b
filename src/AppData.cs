/*
 * Value type grouping an id, image and package string with an integer repeat.
 */
using UnityEngine;

struct AppData {
    public string id;
    public int repeat;
    public string image;
    public string package;
}
