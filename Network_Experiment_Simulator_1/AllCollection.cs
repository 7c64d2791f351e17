/*
 * Gathers a graph control's shapes and connections into one serializable object.
 */
using System;
using NetronLight;

namespace Network_Experiment_Simulator_1
{
    [Serializable]
    public class AllCollection
    {
        private Int32 i;
        public ShapeCollection shapes;
        public ConnectionCollection connections;
        public ConnectorCollection connectors;

        /// <summary>
        /// A null control throws NullReferenceException on the first property read.
        /// </summary>
        public AllCollection(GraphControl graphcontrol)
        {
            shapes = graphcontrol.Shapes;
            connections = graphcontrol.Connections;
        }
    }
}
