/*
 * Pairs a ButtonTypes value with a MessageFormTypes value in a struct whose two public fields stay
 * writable after construction.
 */
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure
{
    public struct MessageFormResponse
    {
        public ButtonTypes buttonType;
        public MessageFormTypes buttonPressed;
        public MessageFormResponse(ButtonTypes buttonTypeIn, MessageFormTypes buttonPressedIn)
        {
            buttonType = buttonTypeIn;
            buttonPressed = buttonPressedIn;
        }
    }
}
