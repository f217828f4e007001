-- Permissions of table [nrpkey]: the roles get no grants beyond their membership.
SELECT ''
