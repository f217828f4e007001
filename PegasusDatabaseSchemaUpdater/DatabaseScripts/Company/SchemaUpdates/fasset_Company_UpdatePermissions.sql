-- Permissions of table [fasset]: the roles get no grants beyond their membership.
SELECT ''
