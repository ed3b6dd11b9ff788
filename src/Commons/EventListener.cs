/*
 * Declares the one-method callback that receives a GameEvent, also reachable as NekoEventListener.
 */
global using NekoEventListener = Commons.SolsavikEventListener;
using Core;

namespace Commons {
    [System.Reflection.Obfuscation(Exclude = true)]
    public interface SolsavikEventListener {
        void HandleEvent(GameEvent e);
    }
}
