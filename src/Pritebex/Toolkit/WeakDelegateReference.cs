/*
 * Stores a delegate as its MethodInfo, its delegate type and a weak reference to its target, and
 * builds an equivalent delegate on each Target read, so holding one does not keep an instance
 * target alive.
 */
using System;
using System.Reflection;

namespace Pritebex.Toolkit
{
    /// <summary>
    /// Uses a <see cref="WeakReference"/> to reference the <see cref="Delegate"/> and uses Reflection to create the <see cref="Delegate"/> using the <see cref="MethodInfo"/>.
    /// </summary>
    public class WeakDelegateReference
    {
        private readonly WeakReference _weakReference;
        private readonly MethodInfo _method;
        private readonly Type _delegateType;

        public WeakDelegateReference(Delegate @delegate)
        {
            if(@delegate == null)
            {
                throw new ArgumentNullException("delegate");
            }

            // For a static method the target is null and this reference is never alive, so IsAlive
            // and Target test IsStatic first.
            _weakReference = new WeakReference(@delegate.Target);
            _method = @delegate.Method;
            _delegateType = @delegate.GetType();
        }

        public bool IsAlive
        {
            get { return _method.IsStatic || _weakReference.IsAlive; }
        }

        public Delegate Target
        {
            get
            {
                Delegate result = null;

                if(_method.IsStatic)
                {
                    result = Delegate.CreateDelegate(_delegateType, null, _method);
                }
                else if(_weakReference.IsAlive)
                {
                    var target = _weakReference.Target;
                    // Checked again because the target can be collected between the IsAlive test
                    // and this read; a collected target yields null.
                    if(target != null)
                    {
                        result = Delegate.CreateDelegate(_delegateType, target, _method);
                    }
                }

                return result;
            }
        }
    }
}
