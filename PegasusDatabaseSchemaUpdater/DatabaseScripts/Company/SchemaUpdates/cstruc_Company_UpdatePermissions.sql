-- Permissions of table [cstruc]: the roles get no grants beyond their membership.
SELECT ''
