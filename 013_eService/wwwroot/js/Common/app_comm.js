// Functions of every page (app_comm), as the views call them.

// Shows the rows of the selector whose text holds the text searched for, in any case; the
// searches of app_comm's lists.
function appCommSearchRows(rows, text) {
    var search = $.trim(text || '').toLowerCase();
    $(rows).each(function () {
        $(this).toggle($(this).text().toLowerCase().indexOf(search) > -1);
    });
}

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

    // Shows the rows (.form-check) of the list whose text holds the text searched for, in any case.
    SearchInDivList: function (listId, text) {
        appCommSearchRows('#' + listId + ' .form-check', text);
    },

    // Shows the items (li) of the list whose text holds the text searched for, in any case.
    SearchInLiList: function (listId, selectAllId, text) {
        appCommSearchRows('#' + listId + ' li', text);
    },

    // The select-all box of the service-centre picker: checks every centre shown (each reported
    // to the page's FillDefaultCompanySC); unchecked, the page is told that all centres of the
    // chosen company are to go.
    ChkAllSC: function (selectAll) {
        if (selectAll.checked) {
            $('#serCen .form-check:visible input:checkbox:not(:checked)').each(function () {
                $(this).prop('checked', true);
                this.onclick();
            });
        }
        else {
            FillDefaultCompanySC('selectAllSC', selectAll.value, $('#choose_Comp li.selected').prop('id'), selectAll);
        }
    },

    // A select-all box of a list: checks or unchecks every box of the name that is shown.
    ChkAllList: function (selectAll, name, selectAllId) {
        $('input:checkbox[name="' + name + '"]').filter(function () { return $(this).closest('li, .form-check').is(':visible'); })
            .prop('checked', selectAll.checked);
    },

    // A box of a list with a select-all box: the select-all box changes every box shown; any other
    // box checks the select-all box when all are checked.
    UpdateChkbxList: function (checkbox, name, selectAllId, mode) {
        var $boxes = $(checkbox).closest('ul, .serviceCenterList').find('input:checkbox').not('#' + selectAllId);
        if (checkbox.id === selectAllId) {
            $boxes.filter(function () { return $(this).closest('li, .form-check').is(':visible'); }).prop('checked', checkbox.checked);
        }
        else {
            $('#' + selectAllId).prop('checked', $boxes.length > 0 && $boxes.not(':checked').length === 0);
        }
    },

    // Checks the select-all box of the list when every box of the list is checked.
    UpdateSelectAll: function (listId, selectAllId) {
        var $boxes = $('#' + listId + ' input:checkbox');
        if ($boxes.length > 0) {
            $('#' + selectAllId).prop('checked', $boxes.not(':checked').length === 0);
        }
    },

    // Orders the rows (.form-check) of the list by their text.
    SortDivList: function (listId, selectAllId) {
        var $list = $('#' + listId);
        $list.children('.form-check').sort(function (a, b) {
            return $.trim($(a).text()).localeCompare($.trim($(b).text()));
        }).appendTo($list);
    },

    // The count of chosen centres (companySC: {Company, ServiceCenter}) beside each company of the
    // company list.
    ConfigCount: function (companySC) {
        $('#choose_Comp li').each(function () {
            var company = this.id;
            $(this).find('.count').text(companySC.filter(function (x) { return x.Company === company; }).length);
        });
    }
};

// The placeholder of a text box is hidden while the box has the focus.
$.fn.togglePlaceholder = function () {
    return this.each(function () {
        var $input = $(this), placeholder = $input.attr('placeholder');
        $input.on('focus', function () { $input.attr('placeholder', ''); })
            .on('blur', function () { $input.attr('placeholder', placeholder); });
    });
};
