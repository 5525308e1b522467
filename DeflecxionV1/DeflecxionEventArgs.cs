/*
 * Defines an EventArgs subclass that carries no data beyond its base type.
 */
using System;

namespace DeflecxionV1{
    public class DeflecxionEventArgs:EventArgs{
        public DeflecxionEventArgs() { 
        }
    }

}
