global using Enum_PanelState = BasePanel.Enum_PanelState;
