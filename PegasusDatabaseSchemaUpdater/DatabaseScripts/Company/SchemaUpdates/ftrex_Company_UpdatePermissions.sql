-- Permissions of table [ftrex]: the roles get no grants beyond their membership.
SELECT ''
