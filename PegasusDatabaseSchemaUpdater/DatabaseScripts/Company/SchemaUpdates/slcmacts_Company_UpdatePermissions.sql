-- Permissions of table [slcmacts]: the roles get no grants beyond their membership.
SELECT ''
