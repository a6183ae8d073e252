/*
 * Declares the callback that receives a DataControlEventParams when a data control notifies its
 * observers.
 */
namespace ObreLor.Forms.Support.DataControl
{
    public delegate void DataControlObserver(DataControlEventParams p);
}
