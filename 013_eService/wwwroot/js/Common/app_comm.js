// Functions of every page (app_comm), as the views call them.
var app_comm = {
    // The page's English title, the name the analytics report the page under.
    pageTitle: '',

    showLoader: function () {
        $('.loaderWrap').show();
    },

    hideLoader: function () {
        $('.loaderWrap').hide();
    },

    // A script error of a page goes to the browser's console.
    LogError: function (error) {
        console.error(error);
    },

    GetpageTitle: function (title) {
        app_comm.pageTitle = title;
    },

    // Shows or hides the typed password of the input (its id or name); the icon (its id or
    // element) shows an open or a struck-through eye.
    TogglePw: function (input, icon) {
        var $input = $(document.getElementById(input) || document.getElementsByName(input)[0]);
        var $icon = $(typeof icon === 'string' ? document.getElementById(icon) : icon).find('i').addBack('i');
        var hidden = $input.attr('type') === 'password';
        $input.attr('type', hidden ? 'text' : 'password');
        $icon.toggleClass('fa-eye', !hidden).toggleClass('fa-eye-slash', hidden);
    },

    // The clear icon (.form-control-clear) of a search box (.has-clear) shows while it holds
    // text; a click on it empties the box.
    IntClearIcon: function () {
        $('.has-clear input[type="text"]').on('input propertychange', function () {
            $(this).siblings('.form-control-clear').toggleClass('d-none', !$(this).val());
        }).trigger('propertychange');
        $('.form-control-clear').on('click', function () {
            $(this).siblings('input[type="text"]').val('').trigger('propertychange').focus();
        });
    },

    // Removes the shade a closed dialog left behind.
    HideBackdrop: function () {
        $('.modal-backdrop').remove();
        $('body').removeClass('modal-open');
    },

    // Marks the page as shown in Firefox (class "mozilla" on the body), for its styles.
    CheckIfMozillaBrowser: function () {
        var mozilla = navigator.userAgent.toLowerCase().indexOf('firefox') > -1;
        $('body').toggleClass('mozilla', mozilla);
        return mozilla;
    },

    // The tooltips of the elements that ask for one (data-toggle="tooltip").
    ShowTooltip: function () {
        $('[data-toggle="tooltip"]').tooltip();
    }
};
