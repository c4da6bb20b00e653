// The tenant's companies and service centres: the centres chosen in the picker, the default
// company and centre among them, and the deactivation of a centre in use when it is unchecked.
var vdPath = $('#hdVdPath').val();

$(function () {
    FillDefaultCompanies();
    $('#listCompanies').on('change', FillDefaultServiceCenters);
    $('#companiesServiceCenters').val(JSON.stringify(hdnCompanySC));
    app_comm.ConfigCount(companySC);
});

// The companies with a chosen centre, the default one selected.
function FillDefaultCompanies() {
    var selected = $('#listCompanies').val() || defaultCompany;
    var $companies = $('#listCompanies').empty();
    $.each(companySC.map(function (x) { return x.Company; }).filter(function (x, i, all) { return all.indexOf(x) === i; }), function (i, company) {
        $companies.append($('<option></option>').val(company).text(company));
    });
    if ($companies.find('option[value="' + selected + '"]').length > 0) {
        $companies.val(selected);
    }
    FillDefaultServiceCenters();
}

// The chosen centres of the default company, the default one selected.
function FillDefaultServiceCenters() {
    var selected = $('#ddlDefaultServiceCenter').val() || defaultServiceCenter;
    var $centres = $('#ddlDefaultServiceCenter').empty();
    $.each(companySC.filter(function (x) { return x.Company === $('#listCompanies').val(); }), function (i, x) {
        $centres.append($('<option></option>').val(x.ServiceCenter).text(x.SerCenDesc + ' - (' + x.ServiceCenter + ')'));
    });
    if ($centres.find('option[value="' + selected + '"]').length > 0) {
        $centres.val(selected);
    }
}

function IsSaved(company, serviceCenter) {
    return hdnCompanySC.some(function (x) { return x.Company === company && x.ServiceCenter === serviceCenter; });
}

// A centre of the picker checked or unchecked (checkbox: its box, or the select-all box when all
// are changed together). Unchecking a centre in use, or all of them, opens the deactivation
// instead; the box stays checked until the deactivation is done.
function FillDefaultCompanySC(serviceCenter, description, company, checkbox) {
    if (checkbox.checked) {
        if (!companySC.some(function (x) { return x.Company === company && x.ServiceCenter === serviceCenter; })) {
            companySC.push({ Company: company, ServiceCenter: serviceCenter, SerCenDesc: description });
        }
    }
    else if (serviceCenter === 'selectAllSC' || (checkbox.id !== 'selectAllSC' && IsSaved(company, serviceCenter))) {
        $(checkbox).prop('checked', true);
        OpenDeactivateSC(company, serviceCenter);
        return;
    }
    else {
        companySC = companySC.filter(function (x) { return !(x.Company === company && x.ServiceCenter === serviceCenter); });
    }
    app_comm.UpdateSelectAll('serCen', 'selectAllSC');
    FillDefaultCompanies();
    app_comm.ConfigCount(companySC);
}

// The deactivation popup of the centre ('selectAllSC': all centres of the company).
function OpenDeactivateSC(company, serviceCenter) {
    app_comm.showLoader();
    $.ajax({
        url: vdPath + '/Admin/AppConfig/DeactivateSC',
        type: 'GET',
        cache: false,
        data: { company: company, serviceCenter: serviceCenter },
        success: function (html) {
            $('#DeactivateSCBlock').html(html);
            $('#DeactivateSCModal').modal('show');
            app_comm.hideLoader();
        },
        error: function (xhr) {
            app_comm.hideLoader();
            if (xhr.status === 401) {
                window.location.href = vdPath + xhr.responseText;
            }
        }
    });
}

// Closes the deactivation popup; cancelled ('close'), the centres stay checked.
function closeDeactivateSCModel(company, serviceCenter, action) {
    $('#SCConfirmModel').modal('hide');
    $('#DeactivateSCModal').modal('hide');
    $('#DeactivateSCBlock').empty();
    app_comm.HideBackdrop();
    if (action === 'close') {
        if (serviceCenter === 'selectAllSC') {
            $('#serCen input:checkbox').each(function () {
                if (IsSaved(company, this.id)) {
                    $(this).prop('checked', true);
                }
            });
        }
        else {
            $('#' + $.escapeSelector(serviceCenter)).prop('checked', true);
        }
        app_comm.UpdateSelectAll('serCen', 'selectAllSC');
    }
}
