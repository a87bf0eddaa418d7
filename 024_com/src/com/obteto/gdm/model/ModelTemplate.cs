/*
 * Subclass of Model that adds only a parameterless constructor, which runs Model's parameterless
 * constructor.
 */
using System;

namespace com.obteto.gdm.model {
    public class ModelTemplate : Model, java.io.Serializable {
        public ModelTemplate() {}
    }
}
