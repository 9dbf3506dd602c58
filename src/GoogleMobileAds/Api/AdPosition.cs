namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Members take implicit values from Top = 0 to Center = 6. Reordering them changes every later
    /// number.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Ad pinned within the Top area.
        /// <summary> 
        Top,

        /// <summary>
        /// Ad pinned within the Bottom area.
        /// <summary>
        Bottom,

        /// <summary>
        /// Ad pinned at the Top Left bound.
        /// <summary>
        TopLeft,

        /// <summary>
        /// Ad pinned at the Top Right bound.
        /// <summary>
        TopRight,

        /// <summary>
        /// Ad pinned at the Bottom Left bound.
        /// <summary>
        BottomLeft,

        /// <summary>
        /// Ad pinned at the Bottom Right bound.
        /// <summary>
        BottomRight,

        /// <summary>
        /// Ad is placed in the center horizontally. Given Top or Bottom is chosen and max width is the size of the screen.
        /// <summary>
        Center
    };
}
