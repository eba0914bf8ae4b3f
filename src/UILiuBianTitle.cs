/*
 * Holds public flags, a circle collider and a count; Start and Update are empty.
 */
using UnityEngine;

public class UILiuBianTitle : MonoBehaviour
{
    public bool Suo,
                Search;
    public bool ziseSearch;
    public CircleCollider2D pengzhuan;
    public bool ComputerAddforce;

    public int Thewallmount;

    void Start()
    {

    }

    void Update()
    {

    }
}
