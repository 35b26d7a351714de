/*
 * Contract for components that can switch their displayed language; the flag is true for English.
 */
using UnityEngine;

public interface LocalUI {void switchLanguage(bool english);}
